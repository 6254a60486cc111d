/*
 * Declares describing and evaluating a KK predicate.
 */
using System;

namespace AzureProvider.Internal {
internal interface IPredicateEvaluator {
	
	String Describe(KK predicate);
	
	Boolean Evaluate(KK predicate);
}
}

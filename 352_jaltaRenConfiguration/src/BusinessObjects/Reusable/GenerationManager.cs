/*
 * Keeps one generator strategy per Type and returns the next value from the strategy registered
 * for the requested type, throwing when none is registered.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects.Reusable
{
    public class GenerationManager<T>
    {
        public GenerationManager()
        {
        mGeneratorDictionary = new Dictionary<Type, IGeneratorStrategy<T>>();
        }

        public void AddGenerator(Type type , IGeneratorStrategy<T> reportingGenerator)
        {
            // Dictionary.Add throws ArgumentException if this type already has a generator, so
            // each type can be registered only once.
            mGeneratorDictionary.Add(type, reportingGenerator);
        }

        public T GenerateNewResource(Type type)
        {
            if (mGeneratorDictionary.ContainsKey(type))
            {
                return mGeneratorDictionary[type].GetNext();
            }
            throw new Exception(string.Format("Could not find the generator for type {0}", type));
        }

        readonly Dictionary<Type, IGeneratorStrategy<T>> mGeneratorDictionary; 
    }
}

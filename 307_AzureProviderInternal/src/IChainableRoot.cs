/*
 * Extends IChainable with GetRoot, which returns DD.
 */
namespace AzureProvider.Internal {
internal interface IChainableRoot : IChainable
{
	DD GetRoot();
}
}

/*
 * Factory that gives the registry a new TwitterQueryItem each time CreateItem is called.
 */
using MelmeTro.TwitteradoOps;

namespace CertStore
{
		internal sealed class TwitterItemFactory : ItemFactoryBase
		{
				public override QueryItemBase CreateItem()
				{
						QueryItemBase xAuthTokenQueryItem = new TwitterQueryItem();
						return xAuthTokenQueryItem;
				}
		}
}

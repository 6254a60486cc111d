/*
 * Base for entity sync adapters. Write pushes an entity through WriteBack only when one of the
 * constructor's property names is among the entity's changed properties; Delete is left to
 * subclasses.
 */
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
  internal abstract class MediaSyncBase<T> : IMediaSync<T>
    where T : IEntity
  {
    protected abstract void WriteBack(T entity);

    private readonly IList<string> mWriteBackProperties;

    protected MediaSyncBase(IList<string> aWriteBackProperties)
    {
      mWriteBackProperties = aWriteBackProperties;
    }

    public abstract void Delete(T entity);

    public void Write(T aEntity)
    {
      if (HaveAnyWriteBackPropertiesChanged(aEntity))
      {
        WriteBack(aEntity);
      }
    }

    private bool HaveAnyWriteBackPropertiesChanged(IEntity aEntity)
    {
      // Names match case-insensitively, so "Name" and "NAME" count as the same property; an empty
      // list never triggers WriteBack.
      return mWriteBackProperties.Any(
        aWritebackPropertyName => aEntity.ChangedProperties.Any(
          aChangedProperty => string.Equals(aChangedProperty,
            aWritebackPropertyName, System.StringComparison.InvariantCultureIgnoreCase)));
    }
  }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Monitoring.Client.Alarms.Alerts
{
   /// <summary>
   /// Manages a mapping of Classifiers to a value for each alarm.
   /// 
   /// This map is indexed by:
   /// Alarm id -> classifier -> value
   /// </summary>
   public class AlarmClassifierMap<T> where T : new()
   {
      /// <summary>
      /// Inner maps are created on first access by GetClassiferMap, so reads for an unknown alarm
      /// add an empty entry.
      /// </summary>
      readonly IDictionary<Guid, IDictionary<string, T>> mValueMap = new Dictionary<Guid, IDictionary<string, T>>();

      public void Remove ( Guid aAlarmId )
      {
         mValueMap.Remove ( aAlarmId );
      }

      /// <summary>
      /// Throws KeyNotFoundException when the alarm id has no entry, unlike the single-argument
      /// overload, which ignores unknown ids.
      /// </summary>
      public void Remove ( Guid aAlarmId, string aClassifier )
      {
         mValueMap [ aAlarmId ].Remove ( aClassifier );
      }


      /// <summary>
      /// Returns all values in the map: for all classifiers for all alarms.
      /// </summary>
      /// <returns></returns>
      public List<T> GetValues()
      {
         // Flattens every alarm's classifier values into one new list; changing the list does not
         // change the map.
         return mValueMap.Values.SelectMany ( aClassiferMap => aClassiferMap.Values ).ToList ();
      }
      /// <summary>
      /// Returns all values associated with the given alarm.
      /// </summary>
      /// <returns></returns>
      public List<T> GetValues( Guid aId )
      {
         // An unknown id gets an empty entry added and yields an empty list.
         return GetClassiferMap ( aId ).Values.ToList ();
      }

      /// <summary>
      /// Returns the current value for a given alarm and classifier
      /// </summary>
      /// <param name="aAlarmId"></param>
      /// <param name="aClassifier"></param>
      /// <returns></returns>
      public T GetValue ( Guid aAlarmId, string aClassifier )
      {
         var classifierMap = GetClassiferMap ( aAlarmId );

         // A missing classifier is filled with a new T and stored, so GetValue never returns a
         // missing entry and a later GetClassifiersFor will list it.
         if ( !classifierMap.TryGetValue ( aClassifier, out var value ) )
         {
            value = new T();
            classifierMap.Add ( aClassifier, value );
         }

         return value;
      }

      /// <summary>
      /// Sets the current value for a given alarm and classifier
      /// </summary>
      /// <param name="aAlarmId"></param>
      /// <param name="aClassifier"></param>
      /// <param name="aStatus"></param>
      public void SetValue ( Guid aAlarmId, string aClassifier, T aStatus )
      {
         var classifierMap = GetClassiferMap ( aAlarmId );
         // The indexer adds or replaces, so setting a classifier twice keeps only the last value.
         classifierMap [ aClassifier ] = aStatus;
      }

      /// <summary>
      /// Gets all current classifiers for a given alarm.
      /// </summary>
      /// <param name="aAlarmId"></param>
      /// <returns></returns>
      public IEnumerable<string> GetClassifiersFor( Guid aAlarmId )
      {
         var classifierMap = GetClassiferMap( aAlarmId );
         // Returns a copy of the keys, so callers can call Remove while iterating.
         return classifierMap.Keys.ToList();
      }

      /// <summary>
      /// Gets all Alarm Ids that are represented in this collection.
      /// </summary>
      /// <returns></returns>
      public IEnumerable<Guid> GetAlarmIDs()
      {
         return mValueMap.Keys.ToList();
      }

      /// <summary>
      /// Clears the map
      /// </summary>
      public void Clear()
      {
         mValueMap.Clear();
      }

      private IDictionary<string, T> GetClassiferMap( Guid aAlarmId )
      {
         if( !mValueMap.TryGetValue( aAlarmId, out var classifierMap ) )
         {
            classifierMap = new Dictionary<string, T>();
            mValueMap.Add( aAlarmId, classifierMap );
         }
         return classifierMap;
      }
   }
}

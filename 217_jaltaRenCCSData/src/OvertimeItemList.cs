/*
 * Keeps overtime items ordered by start time, each with a display color and a pay multiplier. Add
 * applies a boolean preference that makes either the highest or the lowest multiplier win. A new
 * item is dropped when an earlier or same-time item already beats it or equals it at the same
 * time. Later or same-time items that the new one beats are removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace jaltaRen.CCS.Data
{
  public class OvertimeItem
  {
    private DateTime m_startDateTime;
    private Color m_color;
    private float m_multiplier;

    public OvertimeItem(DateTime startDateTime, Color color, float multiplier)
    {
      this.m_startDateTime = startDateTime;
      this.m_color = color;
      this.m_multiplier = multiplier;
    }

    public DateTime StartDateTime
    {
      get
      {
        return this.m_startDateTime;
      }
    }

    public Color Color
    {
      get
      {
        return this.m_color;
      }
    }

    public float Multiplier
    {
      get
      {
        return this.m_multiplier;
      }
    }
  }

  public class OvertimeItemList
  {
    private SortedList<DateTime, OvertimeItem> m_sortedOvertimeItemList;

    public OvertimeItemList()
    {
      this.m_sortedOvertimeItemList = new SortedList<DateTime, OvertimeItem>();
    }

    public int Count
    {
      get
      {
        return this.m_sortedOvertimeItemList.Count;
      }
    }

    public OvertimeItem this[int index]
    {
      get
      {
        return this.m_sortedOvertimeItemList.Values[index];
      }
    }

    public void Add(OvertimeItem item)
    {
      // Preference 25 must hold "True" or "False" (case-insensitive); any other text makes
      // bool.Parse throw before the list changes.
      bool lowestMultiplierHasPriority = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID(25).Value);

      bool add = true;
      // Scans backwards so that RemoveAt(i) only shifts items already visited. Example with the
      // highest multiplier winning and existing items 10:00 x1.5: adding 9:00 x2.0 removes the
      // 10:00 item and is kept, while adding 11:00 x1.0 is rejected because 10:00 x1.5 beats it.
      for (int i = this.m_sortedOvertimeItemList.Count - 1; i >= 0; i--)
      {
        OvertimeItem tempItem = this.m_sortedOvertimeItemList.Values[i];

        if (tempItem.StartDateTime == item.StartDateTime)
        {
          if (lowestMultiplierHasPriority && item.Multiplier > tempItem.Multiplier ||
              !lowestMultiplierHasPriority && item.Multiplier < tempItem.Multiplier)
          {
            this.m_sortedOvertimeItemList.RemoveAt(i);
          }
          else
          {
            // An equal multiplier at the same time also keeps the existing item, so the later Add
            // never meets a duplicate key.
            add = false;
          }
        }
        else if (tempItem.StartDateTime > item.StartDateTime)
        {
          if (lowestMultiplierHasPriority && item.Multiplier > tempItem.Multiplier ||
              !lowestMultiplierHasPriority && item.Multiplier < tempItem.Multiplier)
          {
            this.m_sortedOvertimeItemList.RemoveAt(i);
          }
        }
        else if (tempItem.StartDateTime < item.StartDateTime)
        {
          if (lowestMultiplierHasPriority && item.Multiplier < tempItem.Multiplier ||
            !lowestMultiplierHasPriority && item.Multiplier > tempItem.Multiplier)
          {
            add = false;
          }
        }
      }
      if (add)
      {
        this.m_sortedOvertimeItemList.Add(item.StartDateTime, item);
      }
    }

    public void Clear()
    {
      this.m_sortedOvertimeItemList.Clear();
    }
  }
}

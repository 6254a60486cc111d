/*
 * Adapts a StatisticMgr to IACDTimeProvider by answering every ACD time request with the manager's
 * time for the one node ID fixed at construction.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
  internal class StatsManAcdTimeProvider : IACDTimeProvider
  {
    private StatisticMgr m_statsMan;
    private string m_nodeID;

    public StatsManAcdTimeProvider(string nodeID, StatisticMgr statisticsManager)
    {
      m_statsMan = statisticsManager;
      m_nodeID = nodeID;
    }

    #region IACDTimeProvider Members

    public System.DateTime GetAcdTime()
    {
      // Each call asks the manager again, because nothing is cached here.
      return m_statsMan.GetACDTimeByMedia(m_nodeID);
    }

    #endregion
  }
}

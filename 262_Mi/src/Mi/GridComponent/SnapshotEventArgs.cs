/*
 * Event data naming a snapshot, its repository name and path, and the indices it covers.
 */
using System;
using System.Windows.Forms;

namespace Mi.GridComponent
{
  public class SnapshotEventArgs : EventArgs
  {
    public String SnapshotName { get; set; }
    public String RepositoryName { get; set; }
    public String RepositoryPath { get; set; }
    public String[] Indices { get; set; }
  }
}

using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
	/// <summary>
	/// The marquee's message list: each message name (MsgTable) with the board it shows on, a
	/// PosID of the LookupPosition table (0 none, 1 top, 2 left, 3 centre, 4 right, 5 bottom).
	/// MarqueeState keeps it serialized; frmCfgMarquee edits it and Form_Marquee reads it.
	/// </summary>
	[Serializable]
	public class MarqueeMessages : DataSet
	{
		private const string cRelation = "LookupPositionMsgTable";

		private LookupPositionDataTable mLookupPosition;
		private MsgTableDataTable mMsgTable;

		public MarqueeMessages()
		{
			DataSetName = "MarqueeMessages";
			Tables.Add(new LookupPositionDataTable());
			Tables.Add(new MsgTableDataTable());
			InitVars();
			Relations.Add(cRelation, mLookupPosition.PosIDColumn, mMsgTable.PosIDColumn);
		}

		/// <summary>Reads back what DataSet.GetObjectData wrote (its schema and a diffgram) into
		/// the typed tables.</summary>
		protected MarqueeMessages(SerializationInfo info, StreamingContext context)
			: this()
		{
			ReadXml(new XmlTextReader(new StringReader(info.GetString("XmlDiffGram"))), XmlReadMode.DiffGram);
		}

		public LookupPositionDataTable LookupPosition
		{
			get { return mLookupPosition; }
		}

		public MsgTableDataTable MsgTable
		{
			get { return mMsgTable; }
		}

		public override DataSet Clone()
		{
			var copy = (MarqueeMessages)base.Clone();
			copy.InitVars();
			return copy;
		}

		private void InitVars()
		{
			mLookupPosition = Tables["LookupPosition"] as LookupPositionDataTable;
			mMsgTable = Tables["MsgTable"] as MsgTableDataTable;
		}

		public class LookupPositionDataTable : DataTable
		{
			public LookupPositionDataTable() : base("LookupPosition")
			{
				Columns.Add("PosID", typeof(int));
				Columns.Add("PosName", typeof(string));
				PrimaryKey = new[] { PosIDColumn };
			}

			public DataColumn PosIDColumn
			{
				get { return Columns["PosID"]; }
			}

			public LookupPositionRow AddLookupPositionRow(int posID, string posName)
			{
				var row = (LookupPositionRow)NewRow();
				row.ItemArray = new object[] { posID, posName };
				Rows.Add(row);
				return row;
			}

			public LookupPositionRow FindByPosID(int posID)
			{
				return (LookupPositionRow)Rows.Find(posID);
			}

			protected override DataTable CreateInstance()
			{
				return new LookupPositionDataTable();
			}

			protected override Type GetRowType()
			{
				return typeof(LookupPositionRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LookupPositionRow(builder);
			}
		}

		public class LookupPositionRow : DataRow
		{
			internal LookupPositionRow(DataRowBuilder builder) : base(builder)
			{
			}

			public int PosID
			{
				get { return (int)this["PosID"]; }
				set { this["PosID"] = value; }
			}

			public string PosName
			{
				get { return (string)this["PosName"]; }
				set { this["PosName"] = value; }
			}

			public MsgTableRow[] GetMsgTableRows()
			{
				return (MsgTableRow[])GetChildRows(cRelation);
			}
		}

		public class MsgTableDataTable : DataTable
		{
			public MsgTableDataTable() : base("MsgTable")
			{
				Columns.Add("MsgName", typeof(string));
				Columns.Add("PosID", typeof(int));
				PrimaryKey = new[] { Columns["MsgName"] };
			}

			public DataColumn PosIDColumn
			{
				get { return Columns["PosID"]; }
			}

			public MsgTableRow AddMsgTableRow(string msgName, LookupPositionRow parentLookupPositionRow)
			{
				var row = (MsgTableRow)NewRow();
				row.ItemArray = new object[] { msgName, parentLookupPositionRow == null ? null : (object)parentLookupPositionRow.PosID };
				Rows.Add(row);
				return row;
			}

			public MsgTableRow FindByMsgName(string msgName)
			{
				return (MsgTableRow)Rows.Find(msgName);
			}

			protected override DataTable CreateInstance()
			{
				return new MsgTableDataTable();
			}

			protected override Type GetRowType()
			{
				return typeof(MsgTableRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new MsgTableRow(builder);
			}
		}

		public class MsgTableRow : DataRow
		{
			internal MsgTableRow(DataRowBuilder builder) : base(builder)
			{
			}

			public string MsgName
			{
				get { return (string)this["MsgName"]; }
				set { this["MsgName"] = value; }
			}

			public int PosID
			{
				get { return (int)this["PosID"]; }
				set { this["PosID"] = value; }
			}
		}
	}
}

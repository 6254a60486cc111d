/*
 * Holds a media server's ID and name with two independent flags: valid and online. A new server
 * starts valid and offline, and each flag changes only through its paired methods.
 */
using System;

namespace jaltaRen.QueueControlLib
{
	public class MediaServer
	{
		protected	Guid		m_nMediaID			= Guid.Empty;
		protected	string		m_strMediaName		= null;
		protected	bool		m_bIsOnline			= false;
		protected	bool		m_bIsValid			= false;

		public Guid MediaID
		{
			get 
			{
				return m_nMediaID;
			}
		}

		public string MediaName
		{
			get 
			{
				return m_strMediaName;
			}
			set 
			{
				m_strMediaName = value;
			}
		}

		public bool IsValid
		{
			get 
			{
				return m_bIsValid;
			}
		}

		public bool IsOnline
		{
			get
			{
				return m_bIsOnline;
			}
		}

		/// <summary>
		/// The online flag is cleared and the server is validated here, so construction always
		/// yields a valid, offline server.
		/// </summary>
		public MediaServer( Guid mediaID, string mediaName )
		{
			m_bIsOnline		= false;
			m_nMediaID		= mediaID;
			m_strMediaName	= mediaName;
			Validate();
		}

		public void Validate()
		{
			m_bIsValid = true;
		}

		public void Invalidate()
		{
			m_bIsValid = false;
		}

		public void BringOnline()
		{
			m_bIsOnline = true;
		}

		public void TakeOffline()
		{
			m_bIsOnline = false;
		}
	}
}

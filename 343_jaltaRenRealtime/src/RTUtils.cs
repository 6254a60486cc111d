/*
 * Static helpers for realtime data: converting Unix seconds to a local DateTime, checking agent
 * states, building clamped TimeSpans, looking up node media and resolving an address string to an
 * IPAddress. The static constructor fills the int lists that GetNodeMediaType and
 * DoesStateRefreshEverySecond search, before any member is used.
 */
using System;
using System.Net;
using System.Collections;
using System.Security;
using System.Net.Sockets;
using jaltaRen.AS;
using jaltaRen.RTClient;
using jaltaRen.BAL.Client.Configuration;
#pragma warning disable 1591

namespace jaltaRen.Realtime
{
	public class RTUtils
	{

		/// <summary>
		/// These lists hold boxed ints and Contains matches with Equals, so lookups must pass int
		/// values; a boxed enum value would never match.
		/// </summary>
		protected static ArrayList s_secondRefreshingStates;
		protected static ArrayList s_voiceMedia;
		protected static ArrayList s_faxMedia;
		protected static ArrayList s_chatMedia;
		protected static ArrayList s_emailMedia;
		
		static RTUtils()
		{
			s_voiceMedia = new ArrayList( new Int32[]{
													(int)eMMPConstants.RANDOMNODE_VOICE,
													(int)eMMPConstants.SYSTEMNODE_VOICE,
													(int)eMMPConstants.RANDOMNODE_VOICE_PUB,
													(int)eMMPConstants.SYSTEMNODE_VOICE_PUB,
													(int)eMMPConstants.RANDOMNODE_VOICE_PRIV,
													(int)eMMPConstants.SYSTEMNODE_VOICE_PRIV,
													(int)eMMPConstants.SYSTEMNODE_VIDEO});

			s_faxMedia = new ArrayList( new Int32[]{(int)eMMPConstants.SYSTEMNODE_FAX});
			s_chatMedia = new ArrayList( new Int32[]{(int)eMMPConstants.SYSTEMNODE_CHAT});
			s_emailMedia = new ArrayList( new Int32[]{(int)eMMPConstants.RANDOMNODE_EMAIL});      
			
			s_secondRefreshingStates = new ArrayList();
      s_secondRefreshingStates.Add((int)eAGENT_STATES.eUNKNOWN);
      s_secondRefreshingStates.Add((int)eAGENT_STATES.eLOGGED_OUT);
		}


		/// <summary>
		/// Treats cTime as seconds since the Unix epoch. The new DateTime has Unspecified kind,
		/// which ToLocalTime treats as UTC, so 3600 becomes one hour past the epoch shifted into
		/// the local zone.
		/// </summary>
		public static DateTime CTimeToDateTime( int cTime )
		{
			DateTime date1 = new System.DateTime(1970, 1, 1);
			date1 = date1.AddSeconds( cTime );
			date1 = date1.ToLocalTime();
			return date1;
		}

		public static DateTime CTimeToDateTime( double dTime )
		{
			// Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 gives 2 and
			// 3.5 gives 4; values beyond the int range throw OverflowException.
			int cTime = System.Convert.ToInt32( dTime );
			return CTimeToDateTime( cTime );
		}

		public static bool IsLoggedOutState(int state)
		{
			return IsLoggedOutState( (eAGENT_STATES)state );
		}

		public static bool IsLoggedOutState(eAGENT_STATES state)
		{
			bool rVal = false;
			switch(state)
			{
				case eAGENT_STATES.eLOGGED_OUT:
                    rVal = true;
					break;
				default:
					break;
			}
			return rVal;
		}

		public static bool IsUnknownState(int state)
		{
			return IsUnknownState( (eAGENT_STATES)state );
		}

		public static bool IsUnknownState(eAGENT_STATES state)
		{
			bool rVal = false;
			switch(state)
			{
				case eAGENT_STATES.eUNKNOWN:
					rVal = true;
					break;
				default:
					break;
			}
			return rVal;
		}

		/// <summary>
		/// Clamps zero and negative counts to zero, e.g. -5 gives 00:00:00 and 90 gives 00:01:30.
		/// </summary>
		public static TimeSpan ConvertIntToTimeSpan(int seconds)
		{
			if( seconds > 0 )
			{
				return TimeSpan.FromSeconds( seconds );
			} 
			else 
			{
				return TimeSpan.FromSeconds( 0 );
			}
		}

		/// <summary>
		/// Checks the chat list, then email, then fax; a node in none of them, voice nodes
		/// included, yields (eMediaType)0.
		/// </summary>
		public static eMediaType GetNodeMediaType( int node )
		{
			eMediaType mediaType = (eMediaType)0;

			if (s_chatMedia.Contains(node))
			{
				mediaType = eMediaType.CHAT;
      }
			else if (s_emailMedia.Contains(node))
			{
				mediaType = eMediaType.EMAIL;
      }
			else if (s_faxMedia.Contains(node))
			{
				mediaType = eMediaType.FAX;
      }

			return mediaType;
		}

		/// <summary>
		/// Returns false only for the unknown and logged-out states, and true for every other int,
		/// even ones outside eAGENT_STATES.
		/// </summary>
		public static bool DoesStateRefreshEverySecond(int eventState)
		{
			bool retVal = true;
			if (s_secondRefreshingStates.Contains(eventState))
      {
				retVal = false;
      }

			return retVal;
		}

    /// <summary>
    /// Parses ip as a literal address first. A FormatException means it is treated as a host name
    /// and resolved by DNS, taking the first address returned; if DNS returns none, IPAddress.None
    /// comes back. A null ip rethrows ArgumentNullException.
    /// </summary>
    public static IPAddress ExtractIPAddress(string ip)
    {
      IPAddress ipa = IPAddress.None;

      try
      {
        // try to parse the address, which should be an IP string
        ipa = IPAddress.Parse(ip);
      }
      catch (ArgumentNullException e)
      {
        throw e;
      }
      catch (FormatException)
      {
        //   Failed to parse the IP string, so assume we've got a hostname
        try
        {
          // use DNS to look up the address of the named host
          IPHostEntry hostentry = Dns.GetHostByName(ip);
          IPAddress[] addresslist = hostentry.AddressList;

          // grab the first valid IP address
          if (addresslist != null && addresslist.Length > 0)
            ipa = addresslist[0];
        }
        catch (ArgumentNullException e)
        {
          throw e;
        }
        catch (SocketException e)
        {
          throw e;
        }
        catch (SecurityException e)
        {
          throw e;
        }
      }

      return ipa;
    }
	}
}

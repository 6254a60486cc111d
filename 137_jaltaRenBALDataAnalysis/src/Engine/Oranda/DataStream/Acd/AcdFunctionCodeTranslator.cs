/*
 * Translates ACD function codes in two steps: from the AcdFunctionCode enum to an Oranda mnemonic
 * string, then from that string to a single-character code. Both tables are filled once in the
 * constructor and never change afterwards. Passing the output of GetOrandaFunctionCode to
 * GetZenvafenFunctionCode gives the character for an enum value; for example, AgentLogin becomes
 * "ALOGIN", which becomes 'A'. Either lookup throws OrandaAcdGeneratorException when no entry
 * matches.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda.DataStream.Acd
{
    /// <summary>
    /// Holds 34 entries in each table, and every enum value that has a mnemonic also has a
    /// character, so a two-step lookup never fails for an enum value in the first table.
    /// </summary>
    public class AcdFunctionCodeTranslator
    {
        /// <summary>
        /// Enum-to-mnemonic table. It is the only source of the keys for the second table, so the
        /// mnemonics must stay distinct; otherwise Dictionary.Add throws while the second table is
        /// being built.
        /// </summary>
        private readonly Dictionary<AcdFunctionCode, string> m_functionCodeToOrandaStringMap; 
        /// <summary>
        /// Mnemonic-to-character table. Its keys are compared with the default string comparer,
        /// which is ordinal and case-sensitive, so "alogin" does not match "ALOGIN".
        /// </summary>
        private readonly Dictionary<String, char> m_orandaToZenvafenFunctionCodeMap;
     
        /// <summary>
        /// Builds the first table before the second, because every key of the second table is read
        /// back from the first through its indexer. Adding an enum value to the second block
        /// without also adding it to the first makes the constructor throw KeyNotFoundException.
        /// </summary>
        public AcdFunctionCodeTranslator()
        {
            // A repeated enum value or a repeated mnemonic makes Add throw, so each value appears
            // exactly once in this block.
            m_functionCodeToOrandaStringMap = new Dictionary<AcdFunctionCode, string>();

            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentLogin,                "ALOGIN");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentLogout,               "ALOGOUT");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentSetDnd,               "ASDND");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentRemoveDnd,            "ARDND");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentSetMakeBusy,          "ASMKB");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentRemoveMakeBusy,       "ARMKB");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentAnswerAcd,            "ANSACD");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentAnswerPersonal,       "ANSPER");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentOutbound,             "OUT");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentIdle,                 "IDLE");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentStartWorkTimer,       "ASWKTMR");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentRemoveWorkTimer,      "ARWKTMR");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.Hold,                      "HOLD");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.HoldRetrieve,              "HOLDRET");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.HoldAbandon,               "HOLDAB");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.QueueStatistics,           "QSTAT");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.Time,                      "TIME");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.RingingAcd,                "RINGACD");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.QueueSetDnd,               "QSDND");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.QueueRemoveDnd,            "QRDND");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.QueueSetDndRequest,        "QSDND_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.QueueRemoteDndRequest,     "QRDND_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentLoginRequest,         "ALOGIN_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentLogoutRequest,        "ALOGOUT_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentSetMakeBusyRequest,   "ASMKB_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentRemoveMakeBusyRequest,"ARMKB_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentSetDndRequest,        "ASDND_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentRemoveDndRequest,     "ARDND_R");
            // CallControlEvent uses the one-letter lowercase mnemonic "y", and the second table
            // maps it to the same character 'y'.
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.CallControlEvent,          "y");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentCancelTimerRequest,   "ARWKTMR_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentJoinGroupRequest,     "AJOIN_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentLeaveGroupRequest,    "ALEAVE_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentJoinAllGroupsRequest, "AJOINALL_R");
            m_functionCodeToOrandaStringMap.Add( AcdFunctionCode.AgentLeaveAllGroupsRequest,"ALEAVEALL_R");

            // Keys are looked up through the first table instead of being typed again, so renaming
            // a mnemonic above also changes the key here. The characters themselves have to be
            // maintained by hand and, unlike the keys, are not checked for uniqueness, because
            // Dictionary only rejects duplicate keys.
            m_orandaToZenvafenFunctionCodeMap = new Dictionary<string, char>();

            //Invert the map
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentLogin], 'A');
            // Each line in this block pairs one mnemonic with one character. A new enum entry
            // needs a line here as well as above, or GetZenvafenFunctionCode will throw for its
            // mnemonic.
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentLogout], 'B');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentSetDnd], 'C');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentRemoveDnd], 'D');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentSetMakeBusy], 'E');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentRemoveMakeBusy], 'F');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentAnswerAcd], 'G');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentAnswerPersonal], 'H');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentOutbound], 'I');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentIdle], 'J');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentStartWorkTimer], 'L');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentRemoveWorkTimer], 'M');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.Hold], 'N');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.HoldRetrieve], 'O');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.HoldAbandon], 'P');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.QueueStatistics], 'Q');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.Time], 'R');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.RingingAcd], 'T');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.QueueSetDnd], 'c');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.QueueRemoveDnd], 'e');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.QueueSetDndRequest], 'b');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.QueueRemoteDndRequest], 'd');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentLoginRequest], 'f');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentLogoutRequest], 'h');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentSetMakeBusyRequest], 'j');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentRemoveMakeBusyRequest], 'l');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentSetDndRequest], 'n');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentRemoveDndRequest], 'p');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentCancelTimerRequest], 'm');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentJoinGroupRequest], '$');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentLeaveGroupRequest], '%');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentJoinAllGroupsRequest], '^');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.AgentLeaveAllGroupsRequest], '&');
            m_orandaToZenvafenFunctionCodeMap.Add(m_functionCodeToOrandaStringMap[AcdFunctionCode.CallControlEvent], 'y');

        }

       /// <summary>
       /// Looks up the mnemonic for an enum value. An enum value with no entry, including a value
       /// cast from an out-of-range integer, raises OrandaAcdGeneratorException with the value in
       /// the message instead of returning empty text.
       /// </summary>
       public string GetOrandaFunctionCode(AcdFunctionCode acdFunction)
        {
            // The initial empty string is overwritten by TryGetValue in every case, so callers
            // never receive it.
            string returnValue = string.Empty; 

            if (!m_functionCodeToOrandaStringMap.TryGetValue(acdFunction, out returnValue))
            {
                throw new OrandaAcdGeneratorException(string.Format("Could not find Oranda ACD function code for Acd function - AcdFunction:[{0}]", acdFunction));
            }

            return returnValue;
        }

        /// <summary>
        /// Expects a mnemonic exactly as GetOrandaFunctionCode returns it, with matching case and
        /// no padding. Any other text raises OrandaAcdGeneratorException, and a null argument makes
        /// TryGetValue throw ArgumentNullException before that.
        /// </summary>
        public char GetZenvafenFunctionCode(string orandaFunctionCode)
        {
            char returnValue;

            // TryGetValue leaves the character at its default value on a miss, but the throw below
            // means that value is never returned.
            if (!m_orandaToZenvafenFunctionCodeMap.TryGetValue(orandaFunctionCode, out returnValue))
            {
                throw new OrandaAcdGeneratorException(String.Format("Could not find ZENVAFEN ACD function code for Oranda function code - OrandaCode:[{0}]", orandaFunctionCode));
            }

            return returnValue;
        }         
    }
}

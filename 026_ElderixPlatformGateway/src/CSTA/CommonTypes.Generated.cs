/*
 * Defines five data classes of boolean capability flags for call operations, which XmlSerializer
 * reads and writes as XML in the CSTA namespace set on each type. Each flag is a bool property
 * backed by a private field and named by an XmlElement attribute. It is paired with an XmlIgnore
 * property whose name adds "Specified", and XmlSerializer uses that pair to decide whether the
 * element is written and to record whether it was present on read. The classes share no state and
 * call nothing else here; each derives from EntityBase of its own type and is marked Serializable.
 * A caller that sets a flag must also set its Specified partner, or the element is left out.
 */
using System;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using Csla;
using Csla.Serialization;
using Csla.Data;

namespace Elderix.PlatformGateway.CSTA
{
    #region DirectedPickupCallCaps

    /// <summary>
    /// This is  a generated <see cref="DirectedPickupCallCaps"/> business object.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("DirectedPickupCallCaps")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DirectedPickupCallCaps : EntityBase<DirectedPickupCallCaps>
    {  
      /// <summary>
      /// Backing stores for the fifteen flags of this class. Each starts false, so a new object
      /// reports every capability as false. Because every Specified partner also starts false, a
      /// new object writes none of these elements.
      /// </summary>
      private bool _alertingField;
      private bool _holdField;
      private bool _queuedField;
      private bool _connectedField;
      private bool _correlatorDataField;
      private bool _userDataField;
      private bool _privateDataField;
      private bool _pickedCallInAckField;
      private bool _pickedCallInfoInAckField;
      private bool _privateDataInAckField;
      private bool _deviceIDOnlyField;
      private bool _supportsOfferedModeOfAlertingField;
      private bool _supportsPromptingField;
      private bool _promptingModeField;
      private bool _ackModelMultiStepField;
      
      /// <summary>
      /// Bound to the alerting element. XmlSerializer reads it as an xsd boolean, so
      /// &lt;alerting&gt;1&lt;/alerting&gt; and &lt;alerting&gt;true&lt;/alerting&gt; both give
      /// true, and &lt;alerting&gt;0&lt;/alerting&gt; gives false.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("alerting")]
      public bool Alerting
      {
         // Returns the stored field as is. When the element was absent on read, this stays false
         // and looks the same as an explicit false unless AlertingSpecified is checked.
         // DebuggerStepThrough on the class makes the debugger step over this accessor.
         get
         {
            return this._alertingField;
         }

         // Stores the value only and does not touch AlertingSpecified. Setting Alerting = true on
         // a fresh object therefore still leaves the alerting element out of the output.
         set
         {
            this._alertingField = value;
         }
      }
      
      /// <summary>
      /// XmlIgnore keeps this flag from being written as an element of its own. XmlSerializer finds
      /// it by the Specified suffix on Alerting, writes alerting only while this is true, and sets
      /// it to true when it reads an alerting element.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
      public bool AlertingSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the hold element and follows the same pattern as Alerting. Its value and its
      /// presence are tracked separately, the presence through HoldSpecified.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("hold")]
      public bool Hold
      {
         get
         {
            return this._holdField;
         }

         set
         {
            this._holdField = value;
         }
      }
      
      /// <summary>
      /// Example: Hold = false with HoldSpecified = true writes &lt;hold&gt;false&lt;/hold&gt;.
      /// With HoldSpecified = false nothing is written for hold, even if Hold is true.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("holdSpecified")]
      public bool HoldSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the queued element. Element order on write usually follows the order of the
      /// property declarations, so moving this property can change where queued appears in the
      /// output.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("queued")]
      public bool Queued
      {
         get
         {
            return this._queuedField;
         }

         set
         {
            this._queuedField = value;
         }
      }
      
      /// <summary>
      /// A document with no queued element leaves this false and Queued false. Reading
      /// &lt;queued&gt;false&lt;/queued&gt; sets this to true and Queued to false, and that is the
      /// only way to tell the two cases apart.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
      public bool QueuedSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the connected element. It is declared fourth here but second in
      /// GroupPickupCallCaps, so the two classes write their shared flags in different orders.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("connected")]
      public bool Connected
      {
         get
         {
            return this._connectedField;
         }

         set
         {
            this._connectedField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for connected. Clear it to drop the element from the output without changing
      /// Connected.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("connectedSpecified")]
      public bool ConnectedSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the correlatorData element. The value is only a bool, so this records a yes or no
      /// for correlatorData and holds no correlator content.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("correlatorData")]
      public bool CorrelatorData
      {
         get
         {
            return this._correlatorDataField;
         }

         set
         {
            this._correlatorDataField = value;
         }
      }
      
      /// <summary>
      /// Must be set to true together with CorrelatorData for the element to be written, including
      /// when CorrelatorData is false.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
      public bool CorrelatorDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the userData element. It is read and written the same way as CorrelatorData.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("userData")]
      public bool UserData
      {
         get
         {
            return this._userDataField;
         }

         set
         {
            this._userDataField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for userData. XmlSerializer sets it on read only when a userData element is
      /// present.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
      public bool UserDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the privateData element. It is kept apart from PrivateDataInAck, which has its
      /// own field and element.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("privateData")]
      public bool PrivateData
      {
         get
         {
            return this._privateDataField;
         }

         set
         {
            this._privateDataField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for privateData. Leaving it false omits the element whatever PrivateData
      /// holds.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
      public bool PrivateDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to pickedCallInAck. It is independent of PickedCallInfoInAck, and nothing here keeps
      /// the two consistent with each other.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("pickedCallInAck")]
      public bool PickedCallInAck
      {
         get
         {
            return this._pickedCallInAckField;
         }

         set
         {
            this._pickedCallInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for pickedCallInAck. It is set to true on read whenever that element
      /// appears, whether its text is true or false.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("pickedCallInAckSpecified")]
      public bool PickedCallInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to pickedCallInfoInAck. The name differs from PickedCallInAck only by "Info", so
      /// check which element is meant before changing either one.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("pickedCallInfoInAck")]
      public bool PickedCallInfoInAck
      {
         get
         {
            return this._pickedCallInfoInAckField;
         }

         set
         {
            this._pickedCallInfoInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for pickedCallInfoInAck. It follows the same write and read rule as the
      /// other Specified flags.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("pickedCallInfoInAckSpecified")]
      public bool PickedCallInfoInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to privateDataInAck and stored in its own field. Changing PrivateData does not
      /// affect it.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
      public bool PrivateDataInAck
      {
         get
         {
            return this._privateDataInAckField;
         }

         set
         {
            this._privateDataInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for privateDataInAck. XmlSerializer pairs it with PrivateDataInAck by name.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
      public bool PrivateDataInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to deviceIDOnly. This element exists in this class but not in GroupPickupCallCaps,
      /// which has pickGroup instead.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
      public bool DeviceIDOnly
      {
         get
         {
            return this._deviceIDOnlyField;
         }

         set
         {
            this._deviceIDOnlyField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for deviceIDOnly. Renaming either member of the pair breaks the Specified
      /// link, and the element would then always be written.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
      public bool DeviceIDOnlySpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the supportsOfferedModeOfAlerting element. The value is stored and returned
      /// unchanged.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("supportsOfferedModeOfAlerting")]
      public bool SupportsOfferedModeOfAlerting
      {
         get
         {
            return this._supportsOfferedModeOfAlertingField;
         }

         set
         {
            this._supportsOfferedModeOfAlertingField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for supportsOfferedModeOfAlerting. It defaults to false, so the element is
      /// omitted until a caller or the reader sets it.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("supportsOfferedModeOfAlertingSpecified")]
      public bool SupportsOfferedModeOfAlertingSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to supportsPrompting. It has its own field, separate from PromptingMode, and nothing
      /// here links the two values.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("supportsPrompting")]
      public bool SupportsPrompting
      {
         get
         {
            return this._supportsPromptingField;
         }

         set
         {
            this._supportsPromptingField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for supportsPrompting. It follows the usual Specified rule.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("supportsPromptingSpecified")]
      public bool SupportsPromptingSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the promptingMode element. The value is only a bool, so it holds true or false.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("promptingMode")]
      public bool PromptingMode
      {
         get
         {
            return this._promptingModeField;
         }

         set
         {
            this._promptingModeField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for promptingMode. On read it is set only if a promptingMode element is
      /// found.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("promptingModeSpecified")]
      public bool PromptingModeSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the ackModelMultiStep element. It is the last flag, so it is usually written
      /// last.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
      public bool AckModelMultiStep
      {
         get
         {
            return this._ackModelMultiStepField;
         }

         set
         {
            this._ackModelMultiStepField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for ackModelMultiStep. It must be true for the element to appear in the
      /// output.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
      public bool AckModelMultiStepSpecified
      {
         get;
         set;
      }
    } // class DirectedPickupCallCaps

    #endregion

    #region GroupPickupCallCaps

    /// <summary>
    /// This is  a generated <see cref="GroupPickupCallCaps"/> business object.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("GroupPickupCallCaps")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GroupPickupCallCaps : EntityBase<GroupPickupCallCaps>
    {  
      /// <summary>
      /// Backing stores for fifteen flags, laid out like DirectedPickupCallCaps but with pickGroup
      /// in place of deviceIDOnly and in a different order. The two classes share no code beyond
      /// each deriving from EntityBase of its own type, so a change to one does not reach the
      /// other.
      /// </summary>
      private bool _alertingField;
      private bool _connectedField;
      private bool _holdField;
      private bool _queuedField;
      private bool _pickGroupField;
      private bool _correlatorDataField;
      private bool _userDataField;
      private bool _privateDataField;
      private bool _pickedCallInAckField;
      private bool _pickedCallInfoInAckField;
      private bool _privateDataInAckField;
      private bool _supportsPromptingField;
      private bool _promptingModeField;
      private bool _supportsOfferedModeOfAlertingField;
      private bool _ackModelMultiStepField;
      
      /// <summary>
      /// Bound to the alerting element of a GroupPickupCallCaps document. It is separate from the
      /// alerting flag of DirectedPickupCallCaps.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("alerting")]
      public bool Alerting
      {
         get
         {
            // Returns the stored field. The value is false when the element was absent or when it
            // was explicitly false.
            return this._alertingField;
         }

         set
         {
            // Stores the value without marking it present. AlertingSpecified must also be set for
            // the value to be written.
            this._alertingField = value;
         }
      }
      
      /// <summary>
      /// XmlIgnore stops this from being written as its own element. XmlSerializer uses it to
      /// decide whether alerting is written and sets it when alerting is read.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
      public bool AlertingSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to connected, declared second in this class. In write order it comes before hold and
      /// queued here, which differs from the directed pickup class.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("connected")]
      public bool Connected
      {
         get
         {
            return this._connectedField;
         }

         set
         {
            this._connectedField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for connected. It follows the same rule as AlertingSpecified.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("connectedSpecified")]
      public bool ConnectedSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the hold element.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("hold")]
      public bool Hold
      {
         get
         {
            return this._holdField;
         }

         set
         {
            this._holdField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for hold. Example: HoldSpecified = true with Hold = true writes
      /// &lt;hold&gt;true&lt;/hold&gt;.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("holdSpecified")]
      public bool HoldSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the queued element.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("queued")]
      public bool Queued
      {
         get
         {
            return this._queuedField;
         }

         set
         {
            this._queuedField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for queued. It is false after reading a document that has no queued element.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
      public bool QueuedSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the pickGroup element, which is found only in this class.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("pickGroup")]
      public bool PickGroup
      {
         get
         {
            return this._pickGroupField;
         }

         set
         {
            this._pickGroupField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for pickGroup. Leaving it false omits pickGroup even when PickGroup is true.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("pickGroupSpecified")]
      public bool PickGroupSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to correlatorData and stored as a bool only.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("correlatorData")]
      public bool CorrelatorData
      {
         get
         {
            return this._correlatorDataField;
         }

         set
         {
            this._correlatorDataField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for correlatorData.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
      public bool CorrelatorDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the userData element.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("userData")]
      public bool UserData
      {
         get
         {
            return this._userDataField;
         }

         set
         {
            this._userDataField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for userData.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
      public bool UserDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to privateData, which is separate from privateDataInAck below.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("privateData")]
      public bool PrivateData
      {
         get
         {
            return this._privateDataField;
         }

         set
         {
            this._privateDataField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for privateData.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
      public bool PrivateDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to pickedCallInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("pickedCallInAck")]
      public bool PickedCallInAck
      {
         get
         {
            return this._pickedCallInAckField;
         }

         set
         {
            this._pickedCallInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for pickedCallInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("pickedCallInAckSpecified")]
      public bool PickedCallInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to pickedCallInfoInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("pickedCallInfoInAck")]
      public bool PickedCallInfoInAck
      {
         get
         {
            return this._pickedCallInfoInAckField;
         }

         set
         {
            this._pickedCallInfoInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for pickedCallInfoInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("pickedCallInfoInAckSpecified")]
      public bool PickedCallInfoInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to privateDataInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
      public bool PrivateDataInAck
      {
         get
         {
            return this._privateDataInAckField;
         }

         set
         {
            this._privateDataInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for privateDataInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
      public bool PrivateDataInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to supportsPrompting. Here it comes before promptingMode and
      /// supportsOfferedModeOfAlerting, which is a different order from the directed pickup class.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("supportsPrompting")]
      public bool SupportsPrompting
      {
         get
         {
            return this._supportsPromptingField;
         }

         set
         {
            this._supportsPromptingField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for supportsPrompting.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("supportsPromptingSpecified")]
      public bool SupportsPromptingSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to promptingMode.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("promptingMode")]
      public bool PromptingMode
      {
         get
         {
            return this._promptingModeField;
         }

         set
         {
            this._promptingModeField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for promptingMode.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("promptingModeSpecified")]
      public bool PromptingModeSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to supportsOfferedModeOfAlerting.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("supportsOfferedModeOfAlerting")]
      public bool SupportsOfferedModeOfAlerting
      {
         get
         {
            return this._supportsOfferedModeOfAlertingField;
         }

         set
         {
            this._supportsOfferedModeOfAlertingField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for supportsOfferedModeOfAlerting.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("supportsOfferedModeOfAlertingSpecified")]
      public bool SupportsOfferedModeOfAlertingSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to ackModelMultiStep, the last flag in this class.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
      public bool AckModelMultiStep
      {
         get
         {
            return this._ackModelMultiStepField;
         }

         set
         {
            this._ackModelMultiStepField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for ackModelMultiStep. It must be true for the element to be written.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
      public bool AckModelMultiStepSpecified
      {
         get;
         set;
      }
    } // class GroupPickupCallCaps

    #endregion

    #region HoldCallCaps

    /// <summary>
    /// This is  a generated <see cref="HoldCallCaps"/> business object.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("HoldCallCaps")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HoldCallCaps : EntityBase<HoldCallCaps>
    {  
      /// <summary>
      /// Backing stores for only five flags. A HoldCallCaps document binds at most these five child
      /// elements, and any other child element is not mapped to a property here.
      /// </summary>
      private bool _connectionReservationField;
      private bool _privateDataField;
      private bool _privateDataInAckField;
      private bool _deviceIDOnlyField;
      private bool _ackModelMultiStepField;
      
      /// <summary>
      /// Bound to the connectionReservation element, which appears only in this class.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("connectionReservation")]
      public bool ConnectionReservation
      {
         get
         {
            // Returns the stored field. It is false on a new object and after reading a document
            // without connectionReservation.
            return this._connectionReservationField;
         }

         set
         {
            // Stores the value only. ConnectionReservationSpecified still decides whether it is
            // written.
            this._connectionReservationField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for connectionReservation. XmlSerializer writes the element only while this
      /// is true, and sets it to true when the element is read.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("connectionReservationSpecified")]
      public bool ConnectionReservationSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to privateData.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("privateData")]
      public bool PrivateData
      {
         get
         {
            return this._privateDataField;
         }

         set
         {
            this._privateDataField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for privateData.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
      public bool PrivateDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to privateDataInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
      public bool PrivateDataInAck
      {
         get
         {
            return this._privateDataInAckField;
         }

         set
         {
            this._privateDataInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for privateDataInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
      public bool PrivateDataInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to deviceIDOnly.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
      public bool DeviceIDOnly
      {
         get
         {
            return this._deviceIDOnlyField;
         }

         set
         {
            this._deviceIDOnlyField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for deviceIDOnly.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
      public bool DeviceIDOnlySpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to ackModelMultiStep.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
      public bool AckModelMultiStep
      {
         get
         {
            return this._ackModelMultiStepField;
         }

         set
         {
            this._ackModelMultiStepField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for ackModelMultiStep. With every Specified flag false, a HoldCallCaps
      /// element is written with no children.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
      public bool AckModelMultiStepSpecified
      {
         get;
         set;
      }
    } // class HoldCallCaps

    #endregion

    #region IntrudeCallCaps

    /// <summary>
    /// This is  a generated <see cref="IntrudeCallCaps"/> business object.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("IntrudeCallCaps")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IntrudeCallCaps : EntityBase<IntrudeCallCaps>
    {  
      /// <summary>
      /// Backing stores for ten flags. ParticipationTypeSilent and ParticipationTypeActive are
      /// independent bools, and nothing here stops both from being true or both false.
      /// </summary>
      private bool _participationTypeSilentField;
      private bool _participationTypeActiveField;
      private bool _userDataField;
      private bool _privateDataField;
      private bool _conferencedCallInfoInAckField;
      private bool _privateDataInAckField;
      private bool _deviceIDOnlyField;
      private bool _supportsConferenceField;
      private bool _supportsAlternateField;
      private bool _ackModelMultiStepField;
      
      /// <summary>
      /// Bound to the participationTypeSilent element.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("participationTypeSilent")]
      public bool ParticipationTypeSilent
      {
         get
         {
            return this._participationTypeSilentField;
         }

         set
         {
            this._participationTypeSilentField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for participationTypeSilent. It is set separately from the active
      /// participation flag.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("participationTypeSilentSpecified")]
      public bool ParticipationTypeSilentSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the participationTypeActive element.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("participationTypeActive")]
      public bool ParticipationTypeActive
      {
         get
         {
            return this._participationTypeActiveField;
         }

         set
         {
            this._participationTypeActiveField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for participationTypeActive.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("participationTypeActiveSpecified")]
      public bool ParticipationTypeActiveSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the userData element.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("userData")]
      public bool UserData
      {
         get
         {
            return this._userDataField;
         }

         set
         {
            this._userDataField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for userData.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
      public bool UserDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to privateData.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("privateData")]
      public bool PrivateData
      {
         get
         {
            return this._privateDataField;
         }

         set
         {
            this._privateDataField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for privateData.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
      public bool PrivateDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to conferencedCallInfoInAck. Unlike JoinCallCaps, this class has no
      /// conferencedCallInAck flag.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("conferencedCallInfoInAck")]
      public bool ConferencedCallInfoInAck
      {
         get
         {
            return this._conferencedCallInfoInAckField;
         }

         set
         {
            this._conferencedCallInfoInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for conferencedCallInfoInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("conferencedCallInfoInAckSpecified")]
      public bool ConferencedCallInfoInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to privateDataInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
      public bool PrivateDataInAck
      {
         get
         {
            return this._privateDataInAckField;
         }

         set
         {
            this._privateDataInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for privateDataInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
      public bool PrivateDataInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to deviceIDOnly.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
      public bool DeviceIDOnly
      {
         get
         {
            return this._deviceIDOnlyField;
         }

         set
         {
            this._deviceIDOnlyField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for deviceIDOnly.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
      public bool DeviceIDOnlySpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to supportsConference, which is found only in this class.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("supportsConference")]
      public bool SupportsConference
      {
         get
         {
            return this._supportsConferenceField;
         }

         set
         {
            this._supportsConferenceField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for supportsConference.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("supportsConferenceSpecified")]
      public bool SupportsConferenceSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to supportsAlternate, which is found only in this class.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("supportsAlternate")]
      public bool SupportsAlternate
      {
         get
         {
            return this._supportsAlternateField;
         }

         set
         {
            this._supportsAlternateField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for supportsAlternate.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("supportsAlternateSpecified")]
      public bool SupportsAlternateSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to ackModelMultiStep.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
      public bool AckModelMultiStep
      {
         get
         {
            return this._ackModelMultiStepField;
         }

         set
         {
            this._ackModelMultiStepField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for ackModelMultiStep.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
      public bool AckModelMultiStepSpecified
      {
         get;
         set;
      }
    } // class IntrudeCallCaps

    #endregion

    #region JoinCallCaps

    /// <summary>
    /// This is  a generated <see cref="JoinCallCaps"/> business object.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("JoinCallCaps")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class JoinCallCaps : EntityBase<JoinCallCaps>
    {  
      /// <summary>
      /// Backing stores for fifteen flags. AccountCode and AuthCode are bools here, so they hold
      /// only true or false and no code text.
      /// </summary>
      private bool _autoOriginatePromptField;
      private bool _autoOriginateDoNotPromptField;
      private bool _participationTypeSilentField;
      private bool _participationTypeActiveField;
      private bool _accountCodeField;
      private bool _authCodeField;
      private bool _correlatorDataField;
      private bool _userDataField;
      private bool _conferencedCallInAckField;
      private bool _conferencedCallInfoInAckField;
      private bool _privateDataInAckField;
      private bool _deviceIDOnlyField;
      private bool _supportsPromptingField;
      private bool _promptingModeField;
      private bool _ackModelMultiStepField;
      
      /// <summary>
      /// Bound to autoOriginatePrompt. It is independent of AutoOriginateDoNotPrompt, and nothing
      /// here keeps the two exclusive.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("autoOriginatePrompt")]
      public bool AutoOriginatePrompt
      {
         get
         {
            return this._autoOriginatePromptField;
         }

         set
         {
            this._autoOriginatePromptField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for autoOriginatePrompt.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("autoOriginatePromptSpecified")]
      public bool AutoOriginatePromptSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to autoOriginateDoNotPrompt.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("autoOriginateDoNotPrompt")]
      public bool AutoOriginateDoNotPrompt
      {
         get
         {
            return this._autoOriginateDoNotPromptField;
         }

         set
         {
            this._autoOriginateDoNotPromptField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for autoOriginateDoNotPrompt.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("autoOriginateDoNotPromptSpecified")]
      public bool AutoOriginateDoNotPromptSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to participationTypeSilent.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("participationTypeSilent")]
      public bool ParticipationTypeSilent
      {
         get
         {
            return this._participationTypeSilentField;
         }

         set
         {
            this._participationTypeSilentField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for participationTypeSilent.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("participationTypeSilentSpecified")]
      public bool ParticipationTypeSilentSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to participationTypeActive.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("participationTypeActive")]
      public bool ParticipationTypeActive
      {
         get
         {
            return this._participationTypeActiveField;
         }

         set
         {
            this._participationTypeActiveField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for participationTypeActive.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("participationTypeActiveSpecified")]
      public bool ParticipationTypeActiveSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the accountCode element. Example: &lt;accountCode&gt;true&lt;/accountCode&gt;
      /// sets AccountCode and AccountCodeSpecified to true.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("accountCode")]
      public bool AccountCode
      {
         get
         {
            return this._accountCodeField;
         }

         set
         {
            this._accountCodeField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for accountCode.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("accountCodeSpecified")]
      public bool AccountCodeSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to the authCode element.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("authCode")]
      public bool AuthCode
      {
         get
         {
            return this._authCodeField;
         }

         set
         {
            this._authCodeField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for authCode.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("authCodeSpecified")]
      public bool AuthCodeSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to correlatorData.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("correlatorData")]
      public bool CorrelatorData
      {
         get
         {
            return this._correlatorDataField;
         }

         set
         {
            this._correlatorDataField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for correlatorData.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
      public bool CorrelatorDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to userData.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("userData")]
      public bool UserData
      {
         get
         {
            return this._userDataField;
         }

         set
         {
            this._userDataField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for userData.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
      public bool UserDataSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to conferencedCallInAck, which is separate from conferencedCallInfoInAck below.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("conferencedCallInAck")]
      public bool ConferencedCallInAck
      {
         get
         {
            return this._conferencedCallInAckField;
         }

         set
         {
            this._conferencedCallInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for conferencedCallInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("conferencedCallInAckSpecified")]
      public bool ConferencedCallInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to conferencedCallInfoInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("conferencedCallInfoInAck")]
      public bool ConferencedCallInfoInAck
      {
         get
         {
            return this._conferencedCallInfoInAckField;
         }

         set
         {
            this._conferencedCallInfoInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for conferencedCallInfoInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("conferencedCallInfoInAckSpecified")]
      public bool ConferencedCallInfoInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to privateDataInAck. This class has no plain privateData flag.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
      public bool PrivateDataInAck
      {
         get
         {
            return this._privateDataInAckField;
         }

         set
         {
            this._privateDataInAckField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for privateDataInAck.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
      public bool PrivateDataInAckSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to deviceIDOnly.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
      public bool DeviceIDOnly
      {
         get
         {
            return this._deviceIDOnlyField;
         }

         set
         {
            this._deviceIDOnlyField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for deviceIDOnly.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
      public bool DeviceIDOnlySpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to supportsPrompting.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("supportsPrompting")]
      public bool SupportsPrompting
      {
         get
         {
            return this._supportsPromptingField;
         }

         set
         {
            this._supportsPromptingField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for supportsPrompting.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("supportsPromptingSpecified")]
      public bool SupportsPromptingSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to promptingMode.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("promptingMode")]
      public bool PromptingMode
      {
         get
         {
            return this._promptingModeField;
         }

         set
         {
            this._promptingModeField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for promptingMode.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("promptingModeSpecified")]
      public bool PromptingModeSpecified
      {
         get;
         set;
      }

      /// <summary>
      /// Bound to ackModelMultiStep, the last flag in this class.
      /// </summary>
      [global::System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
      public bool AckModelMultiStep
      {
         get
         {
            return this._ackModelMultiStepField;
         }

         set
         {
            this._ackModelMultiStepField = value;
         }
      }
      
      /// <summary>
      /// Presence flag for ackModelMultiStep. As with every flag in this file, the value is written
      /// only while this is true.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()]
      [global::System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
      public bool AckModelMultiStepSpecified
      {
         get;
         set;
      }
    } // class JoinCallCaps

    #endregion
} // namespace Elderix.PlatformGateway.CSTA

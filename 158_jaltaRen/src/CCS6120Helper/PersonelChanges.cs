using System;
using System.Xml;

namespace jaltaRen.CCS6120Helper
{

    /// <summary>
    /// Class to handle modifications to agents and 'Agent Members'
    /// </summary>
    /// <remarks></remarks>
    public class PersonelChanges : Notify6120
    {
        /// <summary>
        /// The current person, add item and remove item are the parents for the calls that follow,
        /// so calls must come in order: PersonChange, then AddItem or RemoveItem, then their column
        /// or key calls.
        /// </summary>
        private XmlElement _currentPerson;
        private XmlElement _currentAddItem;
        private XmlElement _currentRemoveItem;

        /// <summary>
        /// null Constructor
        /// </summary>
        /// <remarks></remarks>
        public PersonelChanges() : base("PersonnelChanges")
        {
        }

        /// <summary>
        /// 'Person Key' that will be effected.
        /// </summary>
        /// <param name="EmployeePkey"></param>
        /// <param name="ePersonAction"></param>
        /// <remarks></remarks>
        public void PersonChange(Guid EmployeePkey, Action ePersonAction)
        {
            // Each call starts a new PersonChange. Later items attach to this one, and earlier
            // persons keep only what was added before.
            _currentPerson = _DOM.CreateElement("PersonChange");
            XmlElement setElement = _currentPerson;
            setElement.SetAttribute("personID", EmployeePkey.ToString());
            // The action is written as the enum name ("add", "remove", "update"), not its number,
            // so renaming an enum member changes the XML.
            setElement.SetAttribute("action", ePersonAction.ToString());
            _rootElement.AppendChild(_currentPerson);
        }

        /// <summary>
        /// Table which relates to agent (Agent, Mailbox, UnMember, etc)
        /// </summary>
        /// <param name="itemTable">table being acted upon</param>
        /// <remarks></remarks>
        public void AddItem(string itemTable)
        {
            _currentAddItem = _DOM.CreateElement("AddItem");
            _currentAddItem.SetAttribute("itemTable", itemTable);
            // This throws a NullReferenceException if PersonChange has not been called first on
            // this instance.
            _currentPerson.AppendChild(_currentAddItem);
        }

        /// <summary>
        /// table column being inserted / Inserted Value into table column
        /// </summary>
        /// <param name="itemColumn"></param>
        /// <param name="itemValue"></param>
        /// <remarks></remarks>
        public void AddItemColumn(string itemColumn, string itemValue)
        {
            XmlElement tempElement = _DOM.CreateElement("AddItemColumn");
            tempElement.SetAttribute("itemColumn", itemColumn);
            tempElement.SetAttribute("itemValue", itemValue);
            // The column goes under the most recent AddItem. Calling this before any AddItem
            // throws a NullReferenceException.
            _currentAddItem.AppendChild(tempElement);
        }

        /// <summary>
        /// column being updated / Column value being updated Item being updated / Column value being updated
        /// </summary>
        /// <param name="itemTable"></param>
        /// <param name="itemColumn"></param>
        /// <param name="itemValue"></param>
        /// <remarks></remarks>
        public void ChangeItem(string itemTable, string itemColumn, string itemValue)
        {
            XmlElement tempElement = _DOM.CreateElement("ChangeItem");
            tempElement.SetAttribute("itemTable", itemTable);
            tempElement.SetAttribute("itemColumn", itemColumn);
            tempElement.SetAttribute("itemValue", itemValue);
            // ChangeItem needs no open add or remove item and attaches straight to the current
            // person.
            _currentPerson.AppendChild(tempElement);
        }

        /// <summary>
        /// Item to be deleted / Key that signifies the item being deleted
        /// </summary>
        /// <param name="itemTable"></param>
        /// <remarks></remarks>
        public void RemoveItem(string itemTable)
        {
            _currentRemoveItem = _DOM.CreateElement("RemoveItem");
            _currentRemoveItem.SetAttribute("itemTable", itemTable);
            _currentPerson.AppendChild(_currentRemoveItem);
        }

        /// <summary>
        /// The key goes under the most recent RemoveItem, so RemoveItem must have been called
        /// first, or this throws.
        /// </summary>
        public void RemoveItemKey(string keyValue)
        {
            XmlElement tempElement = _DOM.CreateElement("RemoveItemKey");
            tempElement.SetAttribute("keyValue", keyValue);
            _currentRemoveItem.AppendChild(tempElement);
        }
    }
}

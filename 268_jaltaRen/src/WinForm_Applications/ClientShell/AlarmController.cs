/*
 * Declares FileChangedEventHandler, an event signature taking a sender and plain EventArgs.
 */
using System;
using System.ServiceProcess;


using jaltaRen;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.BAL.MessageDefinition;


namespace jaltaRen.WinForm_Applications.ClientShell
{
    public delegate void FileChangedEventHandler(object sender, EventArgs e);
}

/*
 * Defines the exceptions scripts raise: a base type that carries an error code and a full message,
 * and a subclass whose full message holds the file and line of the element that caused the error.
 */
using System;

namespace SqlFunctions {

/// <summary>
/// An error raised while running a script, with an error code.
/// </summary>
internal class ScriptException : Exception {
    private string code;
    private string fullMessage;

    /// <summary>
    /// The full message is the code, " -- " and the message, e.g. "rsb:call -- The operation must
    /// be specified.". A null code leaves only " -- " before the message.
    /// </summary>
    public ScriptException(string code, string message) : base(message) {
        this.code = code;
        this.fullMessage = (code == null ? "" : code) + " -- " + message;
    }

    public ScriptException(string code, string message, Exception inner) : base(message, inner) {
        this.code = code;
        this.fullMessage = (code == null ? "" : code) + " -- " + message;
    }

    /// <summary>
    /// Stores the given full message as it is, instead of building it from the code and the
    /// message.
    /// </summary>
    public ScriptException(string code, string message, string fullMessage) : base(message) {
        this.code = code;
        this.fullMessage = fullMessage;
    }

    public string GetMessage() {
        return Message;
    }

    public string GetFullMessage() {
        return this.fullMessage;
    }

    public void SetFullMessage(string message) {
        this.fullMessage = message;
    }

    public string GetErrorCode() {
        return this.code;
    }
}

/// <summary>
/// A script error tied to an element of a script file, with its file and line.
/// </summary>
internal class ScriptSyntaxException : ScriptException {
    internal ElementNode Element;

    /// <summary>
    /// Returns an empty string unless the element has an owner with a file name. The line is the
    /// node index minus the owner's line offset, e.g. index 42 with offset 2 gives "Line: 40".
    /// </summary>
    private static string FormatLocation(ElementNode element) {
        string location = "";
        if (element != null && element.Owner != null && element.Owner.FileName != null) {
            location = "\n File: " + EngineHelpers.GetFileNameResolved(element.Owner.FileName)
                + "\n Line: " + (element.NodeIndex - element.Owner.LineOffset);
        }
        return location;
    }

    internal string SourceFile = "";
    internal int LineNumber = 0;

    /// <summary>
    /// The full message passed to the base is only the location text. SourceFile and LineNumber
    /// keep their defaults when the element or its owner is null.
    /// </summary>
    internal ScriptSyntaxException(string code, string message, ElementNode element) : base(code, message, FormatLocation(element)) {
        if (element != null && element.Owner != null) {
            this.SourceFile = EngineHelpers.GetFileNameResolved(element.Owner.FileName);
            LineNumber = element.NodeIndex - element.Owner.LineOffset;
        }
        Element = element;
    }
}
}

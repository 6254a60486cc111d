/*
 * Builds AzureException values for the provider in three ways: from a numeric code looked up in a
 * fixed message table, from a code with a caller-supplied message, or by wrapping another
 * exception under code 500. The AzureException constructor puts the code in brackets before the
 * text, so every message produced here carries its code.
 */
using System;
using System.Data.CData.Azure;

namespace AzureProvider.Internal {

/**
 * A collection of helper static methods for this data provider.
 */
internal static class AzureErrors {
    
    public static AzureException CreateError(int code) {
        // An unknown code gets an empty message, so code 999 yields the text "[999] " with nothing
        // after it.
        AzureException result = new AzureException(code, GetErrorMessage(code));
        return result;
    }
    
    public static AzureException CreateErrorWithMessage(int code, string message) {
        AzureException result = new AzureException(code, message);
        return result;
    }
    
    public static AzureException CreateWrappedError(Exception e) {
        // Only the inner exception's Message is copied into the text, and the original is kept as
        // the inner exception. The code is always 500.
        AzureException result = new AzureException(500, e.Message, e);
        return result;
    }
    
    public static string GetErrorMessage(int code) {
        string res;
        switch(code)
        {
            case 101:
                res = "The command could not be executed within the specified timeout.";
                break;
            case 200:
                res = "The connection is already open.";
                break;
            case 201:
                res = "Cannot execute a command on a closed connection.";
                break;
            case 240:
                res = "You must specify a connection object before executing the command.";
                break;
            case 300:
                res = "Cannot read a closed data reader.";
                break;
            case 301:
                res = "Cannot access values on result set without calling Read() at least once.";
                break;
            case 302:
                res = "Cannot read past the last record in the result set.";
                break;
            case 450:
                res = "The specified command cannot be executed when offline.";
                break;
            case 401:
                res = "This method or property cannot be called on Null values.";
                break;
            // Any code not listed, including 500 itself, maps to an empty string instead of
            // raising an error.
            default:
                res = "";
                break;
        }
        return res;
    }
}

}

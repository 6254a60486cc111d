/*
 * Holds a namespace line and email and password input fragments for classes deriving from this
 * one; no code in this class reads them.
 */
namespace dao160V
{
  class GoogleAuthOperation : Dq
  {
    public static string AuthNamespaceInfo = "<ns prefix='ggl' name='http://www.melmetro.com/ns?GoogleauthOps/v1/' />";
    public static string EmailInput = "<input name=email            desc='The email adress used to authenticate with Google. ClientLogin required parameter.' />";
    public static string PasswordInput = "<input name=password         desc='The password used to authenticate with Google. ClientLogin required parameter.' />";
  }
}

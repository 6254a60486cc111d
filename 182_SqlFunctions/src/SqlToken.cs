/*
 * Holds one SQL token as its text, a ValueKind and a quoted flag, plus shared tokens for empty
 * input, NULL, the '?' placeholder and the '{' and '}' escape braces. Equality compares text
 * through StringUtil.Jc, and also kind when the other side is a token, and IsEmpty and the keyword
 * tests build on it.
 */
using System;
using System.Transactions;
using System.Management;

namespace SqlFunctions
{
internal class SqlToken
{
	public static SqlToken Empty = new SqlToken("", ValueKind.NAME);
	public static SqlToken Null = new SqlToken("NULL", ValueKind.NULL);
	public static SqlToken Placeholder = new SqlToken("?", ValueKind.NAME);
	//-- used to escape fields that clash with SQL keywords
	public static SqlToken OpenBrace = new SqlToken("{", ValueKind.NAME);
	public static SqlToken CloseBrace = new SqlToken("}", ValueKind.NAME);

	public ValueKind Kind;
	public string Text = null;
	public Boolean IsQuoted;

	public SqlToken(string text, ValueKind kind)
		: this(text, false, kind)
	{
	}
	public SqlToken(string text, Boolean isQuoted, ValueKind kind)
	{
		this.Kind = kind;
		this.Text = text;
		this.IsQuoted = isQuoted;
	}
	public Boolean IsEmpty()
	{
		// True for any token whose text matches Empty's and whose kind is NAME.
		bool result = Equals(SqlToken.Empty);
		return result;
	}
	public override string ToString()
	{
		String result = Text;
		return result;
	}
	/// <summary>
	/// Only an unquoted NAME token can match a keyword; IsNamed applies the same test to OTHER
	/// tokens.
	/// </summary>
	public Boolean IsKeyword(string word)
	{
		Boolean result;
		if (!(this.Kind == ValueKind.NAME))
		{
			result = false;
		}
		else if (this.IsQuoted)
		{
			result = false;
		}
		else
		{
			result = StringUtil.Jc(this.Text, word);
		}
		return result;
	}
	public Boolean IsNamed(string name)
	{
		Boolean result;
		if (!(this.Kind == ValueKind.OTHER))
		{
			result = false;
		}
		else if (this.IsQuoted)
		{
			result = false;
		}
		else
		{
			result = StringUtil.Jc(this.Text, name);
		}
		return result;
	}

	public override int GetHashCode()
	{
		int hash = 7;
		hash = 97 * hash + this.Kind.GetHashCode();
		hash = 97 * hash + this.Text.ToLower().GetHashCode();
		int result = hash;
		return result;
	}
	/// <summary>
	/// A string argument is compared by text alone, ignoring both kind and quoting.
	/// </summary>
	public override bool Equals(Object other)
	{
		Boolean result;
		if (other is SqlToken)
		{
			SqlToken token = (SqlToken)other;
			result = StringUtil.Jc(this.Text, token.Text) && token.Kind == this.Kind;
		}
		else if (other is String)
		{
			string text = (string)other;
			result = StringUtil.Jc(this.Text, text);
		}
		else
		{
			result = false;
		}
		return result;
	}
	public Boolean IsParameter()
	{
		Boolean result = Equals(Placeholder) || ((this.Kind == ValueKind.NAME) && this.Text.StartsWith("@"));
		return result;
	}
	public string Render(NameQuoter quoter)
	{
		string result;
		if (this.IsParameter())
		{
			result = quoter.GetParameterPrefix() + (!string.IsNullOrEmpty(this.Text) ? this.Text.Substring(1) : this.Text);
		}
		else
		{
			result = this.Text;
		}
		return result;
	}
}
}

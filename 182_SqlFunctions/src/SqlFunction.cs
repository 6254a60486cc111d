/*
 * Defines SQL-style scalar functions that take their arguments as strings and return their result
 * as a string. EvaluateCombined appends an extra argument array to the regular one before calling
 * the subclass's Evaluate, and each subclass also returns a descriptive info block from GetInfo.
 */
using System;

namespace SqlFunctions{
internal abstract class SqlFunction{
/// <summary>
/// EvaluateCombined puts args first, skipping them when null or empty, then appends extra and
/// passes the combined array to Evaluate. For example, args [a] and extra [b, c] become [a, b, c].
/// extra must not be null, because its Length is read directly.
/// </summary>
public abstract string Evaluate(string[] args);public string EvaluateCombined(string[] args,string[] extra){ItemList<string>values=new ItemList<string>();if(args!=null&&args.Length>0){foreach(string value in args)values.Add(value);}if(extra.Length>0){foreach(string value in extra)values.Add(value);}string[]combined=values.Jw(typeof(string));string result=this.Evaluate(combined);return result;}
}internal class AbsFunction:SqlFunction,IFunction{public string GetInfo(){string info="<rsb:info title='ABS ( numeric_expression )' desc='Returns the absolute (positive) value of the specified numeric expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='numeric_expression' desc='The expression of an indeterminate numeric data type except for the bit data type.' required='true' /><output desc='The absolute (positive) value of the specified numeric expression.' xs:type='double'/></rsb:info>";return info;}public override string Evaluate(string[]args){double[]number;string result;bool ok=args.Length==1;if(!ok){throw CacheErrors.l("ABS","You must set one parameter.",new object[]{});}number=new double[1];ok=MathHelper.TryParseDouble(args[0],number);if(!ok){MathHelper.ThrowCastToNumber("ABS",args[0]);}result=string.Concat((object)Math.Abs(number[0]));return result;}
}internal class AcosFunction:SqlFunction,IFunction{public string GetInfo(){string info="<rsb:info title='ACOS ( float_expression )' desc='Returns the arc cosine, the angle in radians whose cosine is the specified float expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='float_expression' desc='The float expression that specifies the cosine of the angle to be returned. Values outside the range from -1 to 1 return null.' req=true /><output desc='The angle in radians.' xs:type='double'/></rsb:info>";return info;}public override string Evaluate(string[]args){float[]number;string result;bool ok=args.Length==1;if(!ok){throw CacheErrors.l("ACOS","You must set one parameter.",new object[]{});}number=new float[1];ok=MathHelper.TryParseFloat(args[0],number);if(!ok){MathHelper.ThrowCastToFloat("ACOS",args[0]);}ok=!(-1f>number[0])&&!(number[0]>1f);if(!ok){result=null;}else{result=string.Concat((object)Math.Acos((double)number[0]));}return result;}
}internal class AsciiFunction:SqlFunction,IFunction{public string GetInfo(){string info="<rsb:info title='ASCII(character_expression)' desc='Returns the ASCII code value of the leftmost character of the character expression.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='character_expression' desc='The character expression.' req='true' /><output desc='The ASCII code value of the leftmost character of the character expression.' xs:type='int'/></rsb:info>";return info;}public override string Evaluate(string[]args){char first;string result;bool ok=args.Length>0&&args[0]!=null&&args[0].Length>0;if(!ok){result=string.Concat((object)0);}else{first=args[0][0];result=string.Concat((object)(int)first);}return result;}
}}

/*
 * Column record of seven strings and two MCx values. V clears six of the strings (not G) and
 * recreates both MCx values.
 */
namespace rms220i{internal class IMg{
public string j="", S="", o="", t="", G="", l="", n="";
public MCx v=new MCx();
public MCx i=new MCx();
public void V(){t="";
j="";
l="";
o="";
n="";
S="";
v=null;
i=null;
v=new MCx();
i=new MCx();
}
}// end of class OutputParameters
}

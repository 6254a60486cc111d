namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    using System;
    using System.Activities;
    using System.Activities.Expressions;
    using System.Activities.Statements;
    using System.Activities.XamlIntegration;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;
    using Activity = System.Activities.Activity;
    using ActivityContext = System.Activities.ActivityContext;
    
    
    public partial class MenuBody : Activity, ISupportInitialize, ICompiledExpressionRoot
    {
        
        [GeneratedCode("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public object InvokeExpression(int expressionId, IList<Location> locations)
        {
            if ((this.rootActivity == null))
            {
                this.rootActivity = this;
            }
            if ((expressionId == 0))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr0Get();
            }
            if ((expressionId == 1))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr1Get();
            }
            if ((expressionId == 2))
            {
                MenuBody_TypedDataContext3 tv = new MenuBody_TypedDataContext3(locations, true);
                return tv.GetLocation<Int32>(tv.ValueType___Expr2Get, tv.ValueType___Expr2Set);
            }
            if ((expressionId == 3))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr3Get();
            }
            if ((expressionId == 4))
            {
                MenuBody_TypedDataContext3 tv = new MenuBody_TypedDataContext3(locations, true);
                return tv.GetLocation<System.String>(tv.ValueType___Expr4Get, tv.ValueType___Expr4Set);
            }
            if ((expressionId == 5))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr5Get();
            }
            if ((expressionId == 6))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr6Get();
            }
            if ((expressionId == 7))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr7Get();
            }
            if ((expressionId == 8))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr8Get();
            }
            if ((expressionId == 9))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr9Get();
            }
            if ((expressionId == 10))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr10Get();
            }
            if ((expressionId == 11))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr11Get();
            }
            if ((expressionId == 12))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr12Get();
            }
            if ((expressionId == 13))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr13Get();
            }
            if ((expressionId == 14))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr14Get();
            }
            if ((expressionId == 15))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr15Get();
            }
            if ((expressionId == 16))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr16Get();
            }
            if ((expressionId == 17))
            {
                MenuBody_TypedDataContext3 tv = new MenuBody_TypedDataContext3(locations, true);
                return tv.GetLocation<System.String>(tv.ValueType___Expr17Get, tv.ValueType___Expr17Set);
            }
            if ((expressionId == 18))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr18Get();
            }
            if ((expressionId == 19))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr19Get();
            }
            if ((expressionId == 20))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr20Get();
            }
            if ((expressionId == 21))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr21Get();
            }
            if ((expressionId == 22))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locations, true).ValueType___Expr22Get();
            }
            if ((expressionId == 23))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr23Get();
            }
            if ((expressionId == 24))
            {
                MenuBody_TypedDataContext2 tv = new MenuBody_TypedDataContext2(locations, true);
                return tv.GetLocation<Int32>(tv.ValueType___Expr24Get, tv.ValueType___Expr24Set);
            }
            if ((expressionId == 25))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr25Get();
            }
            if ((expressionId == 26))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr26Get();
            }
            if ((expressionId == 27))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr27Get();
            }
            if ((expressionId == 28))
            {
                MenuBody_TypedDataContext2 tv = new MenuBody_TypedDataContext2(locations, true);
                return tv.GetLocation<System.String>(tv.ValueType___Expr28Get, tv.ValueType___Expr28Set);
            }
            if ((expressionId == 29))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr29Get();
            }
            if ((expressionId == 30))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr30Get();
            }
            if ((expressionId == 31))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr31Get();
            }
            if ((expressionId == 32))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr32Get();
            }
            if ((expressionId == 33))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr33Get();
            }
            if ((expressionId == 34))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr34Get();
            }
            if ((expressionId == 35))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr35Get();
            }
            if ((expressionId == 36))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr36Get();
            }
            if ((expressionId == 37))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr37Get();
            }
            if ((expressionId == 38))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr38Get();
            }
            if ((expressionId == 39))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr39Get();
            }
            if ((expressionId == 40))
            {
                MenuBody_TypedDataContext2 tv = new MenuBody_TypedDataContext2(locations, true);
                return tv.GetLocation<System.String>(tv.ValueType___Expr40Get, tv.ValueType___Expr40Set);
            }
            if ((expressionId == 41))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr41Get();
            }
            if ((expressionId == 42))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr42Get();
            }
            if ((expressionId == 43))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr43Get();
            }
            if ((expressionId == 44))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locations, true).ValueType___Expr44Get();
            }
            if ((expressionId == 45))
            {
                MenuBody_TypedDataContext2 tv = new MenuBody_TypedDataContext2(locations, true);
                return tv.GetLocation<System.String>(tv.ValueType___Expr45Get, tv.ValueType___Expr45Set);
            }
            return null;
        }
        
        [GeneratedCode("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool CanExecuteExpression(string expressionText, bool isReference, IList<LocationReference> locations, out int expressionId)
        {
            if (((isReference == false) 
                        && ((expressionText == "BargeIn == true") && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 0;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "NoDigitTimeout") && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 1;
                return true;
            }
            if (((isReference == true) 
                        && ((expressionText == "OriginalNoDigitTimeoutVariable") && MenuBody_TypedDataContext3.Validate(locations, true, 0))))
            {
                expressionId = 2;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.RecognitionEnabled == true") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 3;
                return true;
            }
            if (((isReference == true) 
                        && ((expressionText == "CollectDataVariable") && MenuBody_TypedDataContext3.Validate(locations, true, 0))))
            {
                expressionId = 4;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "NoDigitTimeout + Convert.ToInt32(CollectedDataSettings.RecognitionTimeout.TotalSeconds)") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 5;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.TerminatingDigit") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 6;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "MultiDigitDelay") && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 7;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.ConfidenceThreshold") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 8;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.SpeechGrammarType") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 9;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.GreetingPromptRefID") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 10;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.MaxDigitCollect") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 11;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "OriginalNoDigitTimeoutVariable") && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 12;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.MinDigitCollect") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 13;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "BargeIn") && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 14;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "Convert.ToInt32(CollectedDataSettings.RecognitionTimeout.TotalSeconds)") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 15;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.SpeechGrammar") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 16;
                return true;
            }
            if (((isReference == true) 
                        && ((expressionText == "CollectDataVariable") && MenuBody_TypedDataContext3.Validate(locations, true, 0))))
            {
                expressionId = 17;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "NoDigitTimeout") && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 18;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.TerminatingDigit") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 19;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "MultiDigitDelay") && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 20;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.GreetingPromptRefID") 
                        && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 21;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "BargeIn") && MenuBody_TypedDataContext3_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 22;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "NoDigitTimeout") && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 23;
                return true;
            }
            if (((isReference == true) 
                        && ((expressionText == "OriginalNoDigitTimeoutVariable") && MenuBody_TypedDataContext2.Validate(locations, true, 0))))
            {
                expressionId = 24;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.GreetingPromptRefID") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 25;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "BargeIn") && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 26;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.RecognitionEnabled == true") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 27;
                return true;
            }
            if (((isReference == true) 
                        && ((expressionText == "CollectDataVariable") && MenuBody_TypedDataContext2.Validate(locations, true, 0))))
            {
                expressionId = 28;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "NoDigitTimeout + Convert.ToInt32(CollectedDataSettings.RecognitionTimeout.TotalSeconds)") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 29;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.TerminatingDigit") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 30;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "MultiDigitDelay") && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 31;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.ConfidenceThreshold") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 32;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.SpeechGrammarType") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 33;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.MaxDigitCollect") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 34;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "OriginalNoDigitTimeoutVariable") && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 35;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.MinDigitCollect") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 36;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "BargeIn") && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 37;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "Convert.ToInt32(CollectedDataSettings.RecognitionTimeout.TotalSeconds)") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 38;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.SpeechGrammar") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 39;
                return true;
            }
            if (((isReference == true) 
                        && ((expressionText == "CollectDataVariable") && MenuBody_TypedDataContext2.Validate(locations, true, 0))))
            {
                expressionId = 40;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "NoDigitTimeout") && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 41;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectedDataSettings.TerminatingDigit") 
                        && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 42;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "MultiDigitDelay") && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 43;
                return true;
            }
            if (((isReference == false) 
                        && ((expressionText == "CollectDataVariable") && MenuBody_TypedDataContext2_ForReadOnly.Validate(locations, true, 0))))
            {
                expressionId = 44;
                return true;
            }
            if (((isReference == true) 
                        && ((expressionText == "CollectedDataOut") && MenuBody_TypedDataContext2.Validate(locations, true, 0))))
            {
                expressionId = 45;
                return true;
            }
            expressionId = -1;
            return false;
        }
        
        [GeneratedCode("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public System.Collections.Generic.IList<string> GetRequiredLocations(int expressionId)
        {
            return null;
        }
        
        [GeneratedCode("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public System.Linq.Expressions.Expression GetExpressionTreeForExpression(int expressionId, IList<LocationReference> locationReferences)
        {
            if ((expressionId == 0))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr0GetTree();
            }
            if ((expressionId == 1))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr1GetTree();
            }
            if ((expressionId == 2))
            {
                return new MenuBody_TypedDataContext3(locationReferences).__Expr2GetTree();
            }
            if ((expressionId == 3))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr3GetTree();
            }
            if ((expressionId == 4))
            {
                return new MenuBody_TypedDataContext3(locationReferences).__Expr4GetTree();
            }
            if ((expressionId == 5))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr5GetTree();
            }
            if ((expressionId == 6))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr6GetTree();
            }
            if ((expressionId == 7))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr7GetTree();
            }
            if ((expressionId == 8))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr8GetTree();
            }
            if ((expressionId == 9))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr9GetTree();
            }
            if ((expressionId == 10))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr10GetTree();
            }
            if ((expressionId == 11))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr11GetTree();
            }
            if ((expressionId == 12))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr12GetTree();
            }
            if ((expressionId == 13))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr13GetTree();
            }
            if ((expressionId == 14))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr14GetTree();
            }
            if ((expressionId == 15))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr15GetTree();
            }
            if ((expressionId == 16))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr16GetTree();
            }
            if ((expressionId == 17))
            {
                return new MenuBody_TypedDataContext3(locationReferences).__Expr17GetTree();
            }
            if ((expressionId == 18))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr18GetTree();
            }
            if ((expressionId == 19))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr19GetTree();
            }
            if ((expressionId == 20))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr20GetTree();
            }
            if ((expressionId == 21))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr21GetTree();
            }
            if ((expressionId == 22))
            {
                return new MenuBody_TypedDataContext3_ForReadOnly(locationReferences).__Expr22GetTree();
            }
            if ((expressionId == 23))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr23GetTree();
            }
            if ((expressionId == 24))
            {
                return new MenuBody_TypedDataContext2(locationReferences).__Expr24GetTree();
            }
            if ((expressionId == 25))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr25GetTree();
            }
            if ((expressionId == 26))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr26GetTree();
            }
            if ((expressionId == 27))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr27GetTree();
            }
            if ((expressionId == 28))
            {
                return new MenuBody_TypedDataContext2(locationReferences).__Expr28GetTree();
            }
            if ((expressionId == 29))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr29GetTree();
            }
            if ((expressionId == 30))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr30GetTree();
            }
            if ((expressionId == 31))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr31GetTree();
            }
            if ((expressionId == 32))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr32GetTree();
            }
            if ((expressionId == 33))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr33GetTree();
            }
            if ((expressionId == 34))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr34GetTree();
            }
            if ((expressionId == 35))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr35GetTree();
            }
            if ((expressionId == 36))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr36GetTree();
            }
            if ((expressionId == 37))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr37GetTree();
            }
            if ((expressionId == 38))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr38GetTree();
            }
            if ((expressionId == 39))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr39GetTree();
            }
            if ((expressionId == 40))
            {
                return new MenuBody_TypedDataContext2(locationReferences).__Expr40GetTree();
            }
            if ((expressionId == 41))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr41GetTree();
            }
            if ((expressionId == 42))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr42GetTree();
            }
            if ((expressionId == 43))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr43GetTree();
            }
            if ((expressionId == 44))
            {
                return new MenuBody_TypedDataContext2_ForReadOnly(locationReferences).__Expr44GetTree();
            }
            if ((expressionId == 45))
            {
                return new MenuBody_TypedDataContext2(locationReferences).__Expr45GetTree();
            }
            return null;
        }
        
        [GeneratedCode("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        private partial class MenuBody_TypedDataContext0 : CompiledDataContext
        {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public MenuBody_TypedDataContext0(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext)
            {
                if (computelocationsOffset)
                {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }

            public MenuBody_TypedDataContext0(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations)
            {
                if (computelocationsOffset)
                {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
        }
    }
}

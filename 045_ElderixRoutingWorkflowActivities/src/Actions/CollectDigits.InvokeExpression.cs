namespace Elderix.Routing.Workflow.Activities.Actions
{
    public partial class CollectDigits : System.Activities.Activity, System.ComponentModel.ISupportInitialize, System.Activities.XamlIntegration.ICompiledExpressionRoot
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public object InvokeExpression(int expressionId, System.Collections.Generic.IList<System.Activities.Location> locations)
        {
            if ((this.rootActivity == null))
            {
                this.rootActivity = this;
            }
            if ((expressionId == 0))
            {
                CollectDigits_TypedDataContext0_ForReadOnly c = new CollectDigits_TypedDataContext0_ForReadOnly(locations, true);
                return c.ValueType___Expr0Get();
            }
            if ((expressionId == 1))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c1 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c1.ValueType___Expr1Get();
            }
            if ((expressionId == 2))
            {
                CollectDigits_TypedDataContext2 c2 = new CollectDigits_TypedDataContext2(locations, true);
                return c2.GetLocation<string>(new System.Func<string>(c2.ValueType___Expr2Get), new System.Action<string>(c2.ValueType___Expr2Set));
            }
            if ((expressionId == 3))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c3 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c3.ValueType___Expr3Get();
            }
            if ((expressionId == 4))
            {
                CollectDigits_TypedDataContext2 c4 = new CollectDigits_TypedDataContext2(locations, true);
                return c4.GetLocation<Elderix.Routing.Workflow.Common.eActivityReturns>(new System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>(c4.ValueType___Expr4Get), new System.Action<Elderix.Routing.Workflow.Common.eActivityReturns>(c4.ValueType___Expr4Set));
            }
            if ((expressionId == 5))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c5 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c5.ValueType___Expr5Get();
            }
            if ((expressionId == 6))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c6 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c6.ValueType___Expr6Get();
            }
            if ((expressionId == 7))
            {
                CollectDigits_TypedDataContext3 c7 = new CollectDigits_TypedDataContext3(locations, true);
                return c7.GetLocation<int>(new System.Func<int>(c7.ValueType___Expr7Get), new System.Action<int>(c7.ValueType___Expr7Set));
            }
            if ((expressionId == 8))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c8 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c8.ValueType___Expr8Get();
            }
            if ((expressionId == 9))
            {
                CollectDigits_TypedDataContext3 c9 = new CollectDigits_TypedDataContext3(locations, true);
                return c9.GetLocation<string>(new System.Func<string>(c9.ValueType___Expr9Get), new System.Action<string>(c9.ValueType___Expr9Set));
            }
            if ((expressionId == 10))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c10 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c10.ValueType___Expr10Get();
            }
            if ((expressionId == 11))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c11 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c11.ValueType___Expr11Get();
            }
            if ((expressionId == 12))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c12 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c12.ValueType___Expr12Get();
            }
            if ((expressionId == 13))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c13 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c13.ValueType___Expr13Get();
            }
            if ((expressionId == 14))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c14 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c14.ValueType___Expr14Get();
            }
            if ((expressionId == 15))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c15 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c15.ValueType___Expr15Get();
            }
            if ((expressionId == 16))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c16 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c16.ValueType___Expr16Get();
            }
            if ((expressionId == 17))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c17 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c17.ValueType___Expr17Get();
            }
            if ((expressionId == 18))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c18 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c18.ValueType___Expr18Get();
            }
            if ((expressionId == 19))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c19 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c19.ValueType___Expr19Get();
            }
            if ((expressionId == 20))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c20 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c20.ValueType___Expr20Get();
            }
            if ((expressionId == 21))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c21 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c21.ValueType___Expr21Get();
            }
            if ((expressionId == 22))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c22 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c22.ValueType___Expr22Get();
            }
            if ((expressionId == 23))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c23 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c23.ValueType___Expr23Get();
            }
            if ((expressionId == 24))
            {
                CollectDigits_TypedDataContext3 c24 = new CollectDigits_TypedDataContext3(locations, true);
                return c24.GetLocation<string>(new System.Func<string>(c24.ValueType___Expr24Get), new System.Action<string>(c24.ValueType___Expr24Set));
            }
            if ((expressionId == 25))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c25 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c25.ValueType___Expr25Get();
            }
            if ((expressionId == 26))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c26 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c26.ValueType___Expr26Get();
            }
            if ((expressionId == 27))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c27 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c27.ValueType___Expr27Get();
            }
            if ((expressionId == 28))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c28 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c28.ValueType___Expr28Get();
            }
            if ((expressionId == 29))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c29 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c29.ValueType___Expr29Get();
            }
            if ((expressionId == 30))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c30 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c30.ValueType___Expr30Get();
            }
            if ((expressionId == 31))
            {
                CollectDigits_TypedDataContext3_ForReadOnly c31 = new CollectDigits_TypedDataContext3_ForReadOnly(locations, true);
                return c31.ValueType___Expr31Get();
            }
            if ((expressionId == 32))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c32 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c32.ValueType___Expr32Get();
            }
            if ((expressionId == 33))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c33 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c33.ValueType___Expr33Get();
            }
            if ((expressionId == 34))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c34 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c34.ValueType___Expr34Get();
            }
            if ((expressionId == 35))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c35 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c35.ValueType___Expr35Get();
            }
            if ((expressionId == 36))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c36 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c36.ValueType___Expr36Get();
            }
            if ((expressionId == 37))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c37 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c37.ValueType___Expr37Get();
            }
            if ((expressionId == 38))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c38 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c38.ValueType___Expr38Get();
            }
            if ((expressionId == 39))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c39 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c39.ValueType___Expr39Get();
            }
            if ((expressionId == 40))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c40 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c40.ValueType___Expr40Get();
            }
            if ((expressionId == 41))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c41 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c41.ValueType___Expr41Get();
            }
            if ((expressionId == 42))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c42 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c42.ValueType___Expr42Get();
            }
            if ((expressionId == 43))
            {
                CollectDigits_TypedDataContext2 c43 = new CollectDigits_TypedDataContext2(locations, true);
                return c43.GetLocation<string>(new System.Func<string>(c43.ValueType___Expr43Get), new System.Action<string>(c43.ValueType___Expr43Set));
            }
            if ((expressionId == 44))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c44 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c44.ValueType___Expr44Get();
            }
            if ((expressionId == 45))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c45 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c45.ValueType___Expr45Get();
            }
            if ((expressionId == 46))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c46 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c46.ValueType___Expr46Get();
            }
            if ((expressionId == 47))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c47 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c47.ValueType___Expr47Get();
            }
            if ((expressionId == 48))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c48 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c48.ValueType___Expr48Get();
            }
            if ((expressionId == 49))
            {
                CollectDigits_TypedDataContext2 c49 = new CollectDigits_TypedDataContext2(locations, true);
                return c49.GetLocation<string>(new System.Func<string>(c49.ValueType___Expr49Get), new System.Action<string>(c49.ValueType___Expr49Set));
            }
            if ((expressionId == 50))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c50 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c50.ValueType___Expr50Get();
            }
            if ((expressionId == 51))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c51 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c51.ValueType___Expr51Get();
            }
            if ((expressionId == 52))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c52 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c52.ValueType___Expr52Get();
            }
            if ((expressionId == 53))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c53 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c53.ValueType___Expr53Get();
            }
            if ((expressionId == 54))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c54 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c54.ValueType___Expr54Get();
            }
            if ((expressionId == 55))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c55 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c55.ValueType___Expr55Get();
            }
            if ((expressionId == 56))
            {
                CollectDigits_TypedDataContext40 c56 = new CollectDigits_TypedDataContext40(locations, true);
                return c56.GetLocation<string>(new System.Func<string>(c56.ValueType___Expr56Get), new System.Action<string>(c56.ValueType___Expr56Set));
            }
            if ((expressionId == 57))
            {
                CollectDigits_TypedDataContext40 c57 = new CollectDigits_TypedDataContext40(locations, true);
                return c57.GetLocation<System.DateTime>(new System.Func<System.DateTime>(c57.ValueType___Expr57Get), new System.Action<System.DateTime>(c57.ValueType___Expr57Set));
            }
            if ((expressionId == 58))
            {
                CollectDigits_TypedDataContext40_ForReadOnly c58 = new CollectDigits_TypedDataContext40_ForReadOnly(locations, true);
                return c58.ValueType___Expr58Get();
            }
            if ((expressionId == 59))
            {
                CollectDigits_TypedDataContext40_ForReadOnly c59 = new CollectDigits_TypedDataContext40_ForReadOnly(locations, true);
                return c59.ValueType___Expr59Get();
            }
            if ((expressionId == 60))
            {
                CollectDigits_TypedDataContext40_ForReadOnly c60 = new CollectDigits_TypedDataContext40_ForReadOnly(locations, true);
                return c60.ValueType___Expr60Get();
            }
            if ((expressionId == 61))
            {
                CollectDigits_TypedDataContext40_ForReadOnly c61 = new CollectDigits_TypedDataContext40_ForReadOnly(locations, true);
                return c61.ValueType___Expr61Get();
            }
            if ((expressionId == 62))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c62 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c62.ValueType___Expr62Get();
            }
            if ((expressionId == 63))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c63 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c63.ValueType___Expr63Get();
            }
            if ((expressionId == 64))
            {
                CollectDigits_TypedDataContext45 c64 = new CollectDigits_TypedDataContext45(locations, true);
                return c64.GetLocation<int>(new System.Func<int>(c64.ValueType___Expr64Get), new System.Action<int>(c64.ValueType___Expr64Set));
            }
            if ((expressionId == 65))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c65 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c65.ValueType___Expr65Get();
            }
            if ((expressionId == 66))
            {
                CollectDigits_TypedDataContext45 c66 = new CollectDigits_TypedDataContext45(locations, true);
                return c66.GetLocation<string>(new System.Func<string>(c66.ValueType___Expr66Get), new System.Action<string>(c66.ValueType___Expr66Set));
            }
            if ((expressionId == 67))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c67 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c67.ValueType___Expr67Get();
            }
            if ((expressionId == 68))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c68 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c68.ValueType___Expr68Get();
            }
            if ((expressionId == 69))
            {
                CollectDigits_TypedDataContext50_ForReadOnly c69 = new CollectDigits_TypedDataContext50_ForReadOnly(locations, true);
                return c69.ValueType___Expr69Get();
            }
            if ((expressionId == 70))
            {
                CollectDigits_TypedDataContext50 c70 = new CollectDigits_TypedDataContext50(locations, true);
                return c70.GetLocation<string>(new System.Func<string>(c70.ValueType___Expr70Get), new System.Action<string>(c70.ValueType___Expr70Set));
            }
            if ((expressionId == 71))
            {
                CollectDigits_TypedDataContext51_ForReadOnly c71 = new CollectDigits_TypedDataContext51_ForReadOnly(locations, true);
                return c71.ValueType___Expr71Get();
            }
            if ((expressionId == 72))
            {
                CollectDigits_TypedDataContext51 c72 = new CollectDigits_TypedDataContext51(locations, true);
                return c72.GetLocation<Elderix.Routing.Workflow.Common.eActivityReturns>(new System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>(c72.ValueType___Expr72Get), new System.Action<Elderix.Routing.Workflow.Common.eActivityReturns>(c72.ValueType___Expr72Set));
            }
            if ((expressionId == 73))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c73 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c73.ValueType___Expr73Get();
            }
            if ((expressionId == 74))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c74 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c74.ValueType___Expr74Get();
            }
            if ((expressionId == 75))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c75 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c75.ValueType___Expr75Get();
            }
            if ((expressionId == 76))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c76 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c76.ValueType___Expr76Get();
            }
            if ((expressionId == 77))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c77 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c77.ValueType___Expr77Get();
            }
            if ((expressionId == 78))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c78 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c78.ValueType___Expr78Get();
            }
            if ((expressionId == 79))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c79 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c79.ValueType___Expr79Get();
            }
            if ((expressionId == 80))
            {
                CollectDigits_TypedDataContext45 c80 = new CollectDigits_TypedDataContext45(locations, true);
                return c80.GetLocation<string>(new System.Func<string>(c80.ValueType___Expr80Get), new System.Action<string>(c80.ValueType___Expr80Set));
            }
            if ((expressionId == 81))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c81 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c81.ValueType___Expr81Get();
            }
            if ((expressionId == 82))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c82 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c82.ValueType___Expr82Get();
            }
            if ((expressionId == 83))
            {
                CollectDigits_TypedDataContext60_ForReadOnly c83 = new CollectDigits_TypedDataContext60_ForReadOnly(locations, true);
                return c83.ValueType___Expr83Get();
            }
            if ((expressionId == 84))
            {
                CollectDigits_TypedDataContext60 c84 = new CollectDigits_TypedDataContext60(locations, true);
                return c84.GetLocation<string>(new System.Func<string>(c84.ValueType___Expr84Get), new System.Action<string>(c84.ValueType___Expr84Set));
            }
            if ((expressionId == 85))
            {
                CollectDigits_TypedDataContext61_ForReadOnly c85 = new CollectDigits_TypedDataContext61_ForReadOnly(locations, true);
                return c85.ValueType___Expr85Get();
            }
            if ((expressionId == 86))
            {
                CollectDigits_TypedDataContext61 c86 = new CollectDigits_TypedDataContext61(locations, true);
                return c86.GetLocation<Elderix.Routing.Workflow.Common.eActivityReturns>(new System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>(c86.ValueType___Expr86Get), new System.Action<Elderix.Routing.Workflow.Common.eActivityReturns>(c86.ValueType___Expr86Set));
            }
            if ((expressionId == 87))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c87 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c87.ValueType___Expr87Get();
            }
            if ((expressionId == 88))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c88 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c88.ValueType___Expr88Get();
            }
            if ((expressionId == 89))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c89 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c89.ValueType___Expr89Get();
            }
            if ((expressionId == 90))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c90 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c90.ValueType___Expr90Get();
            }
            if ((expressionId == 91))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c91 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c91.ValueType___Expr91Get();
            }
            if ((expressionId == 92))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c92 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c92.ValueType___Expr92Get();
            }
            if ((expressionId == 93))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c93 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c93.ValueType___Expr93Get();
            }
            if ((expressionId == 94))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c94 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c94.ValueType___Expr94Get();
            }
            if ((expressionId == 95))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c95 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c95.ValueType___Expr95Get();
            }
            if ((expressionId == 96))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c96 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c96.ValueType___Expr96Get();
            }
            if ((expressionId == 97))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c97 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c97.ValueType___Expr97Get();
            }
            if ((expressionId == 98))
            {
                CollectDigits_TypedDataContext45 c98 = new CollectDigits_TypedDataContext45(locations, true);
                return c98.GetLocation<string>(new System.Func<string>(c98.ValueType___Expr98Get), new System.Action<string>(c98.ValueType___Expr98Set));
            }
            if ((expressionId == 99))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c99 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c99.ValueType___Expr99Get();
            }
            if ((expressionId == 100))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c100 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c100.ValueType___Expr100Get();
            }
            if ((expressionId == 101))
            {
                CollectDigits_TypedDataContext82_ForReadOnly c101 = new CollectDigits_TypedDataContext82_ForReadOnly(locations, true);
                return c101.ValueType___Expr101Get();
            }
            if ((expressionId == 102))
            {
                CollectDigits_TypedDataContext82 c102 = new CollectDigits_TypedDataContext82(locations, true);
                return c102.GetLocation<string>(new System.Func<string>(c102.ValueType___Expr102Get), new System.Action<string>(c102.ValueType___Expr102Set));
            }
            if ((expressionId == 103))
            {
                CollectDigits_TypedDataContext83_ForReadOnly c103 = new CollectDigits_TypedDataContext83_ForReadOnly(locations, true);
                return c103.ValueType___Expr103Get();
            }
            if ((expressionId == 104))
            {
                CollectDigits_TypedDataContext83 c104 = new CollectDigits_TypedDataContext83(locations, true);
                return c104.GetLocation<Elderix.Routing.Workflow.Common.eActivityReturns>(new System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>(c104.ValueType___Expr104Get), new System.Action<Elderix.Routing.Workflow.Common.eActivityReturns>(c104.ValueType___Expr104Set));
            }
            if ((expressionId == 105))
            {
                CollectDigits_TypedDataContext45 c105 = new CollectDigits_TypedDataContext45(locations, true);
                return c105.GetLocation<string>(new System.Func<string>(c105.ValueType___Expr105Get), new System.Action<string>(c105.ValueType___Expr105Set));
            }
            if ((expressionId == 106))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c106 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c106.ValueType___Expr106Get();
            }
            if ((expressionId == 107))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c107 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c107.ValueType___Expr107Get();
            }
            if ((expressionId == 108))
            {
                CollectDigits_TypedDataContext88_ForReadOnly c108 = new CollectDigits_TypedDataContext88_ForReadOnly(locations, true);
                return c108.ValueType___Expr108Get();
            }
            if ((expressionId == 109))
            {
                CollectDigits_TypedDataContext88 c109 = new CollectDigits_TypedDataContext88(locations, true);
                return c109.GetLocation<string>(new System.Func<string>(c109.ValueType___Expr109Get), new System.Action<string>(c109.ValueType___Expr109Set));
            }
            if ((expressionId == 110))
            {
                CollectDigits_TypedDataContext89_ForReadOnly c110 = new CollectDigits_TypedDataContext89_ForReadOnly(locations, true);
                return c110.ValueType___Expr110Get();
            }
            if ((expressionId == 111))
            {
                CollectDigits_TypedDataContext89 c111 = new CollectDigits_TypedDataContext89(locations, true);
                return c111.GetLocation<Elderix.Routing.Workflow.Common.eActivityReturns>(new System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>(c111.ValueType___Expr111Get), new System.Action<Elderix.Routing.Workflow.Common.eActivityReturns>(c111.ValueType___Expr111Set));
            }
            if ((expressionId == 112))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c112 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c112.ValueType___Expr112Get();
            }
            if ((expressionId == 113))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c113 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c113.ValueType___Expr113Get();
            }
            if ((expressionId == 114))
            {
                CollectDigits_TypedDataContext45 c114 = new CollectDigits_TypedDataContext45(locations, true);
                return c114.GetLocation<string>(new System.Func<string>(c114.ValueType___Expr114Get), new System.Action<string>(c114.ValueType___Expr114Set));
            }
            if ((expressionId == 115))
            {
                CollectDigits_TypedDataContext45 c115 = new CollectDigits_TypedDataContext45(locations, true);
                return c115.GetLocation<bool>(new System.Func<bool>(c115.ValueType___Expr115Get), new System.Action<bool>(c115.ValueType___Expr115Set));
            }
            if ((expressionId == 116))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c116 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c116.ValueType___Expr116Get();
            }
            if ((expressionId == 117))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c117 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c117.ValueType___Expr117Get();
            }
            if ((expressionId == 118))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c118 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c118.ValueType___Expr118Get();
            }
            if ((expressionId == 119))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c119 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c119.ValueType___Expr119Get();
            }
            if ((expressionId == 120))
            {
                CollectDigits_TypedDataContext45 c120 = new CollectDigits_TypedDataContext45(locations, true);
                return c120.GetLocation<Elderix.Routing.Workflow.Common.eActivityReturns>(new System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>(c120.ValueType___Expr120Get), new System.Action<Elderix.Routing.Workflow.Common.eActivityReturns>(c120.ValueType___Expr120Set));
            }
            if ((expressionId == 121))
            {
                CollectDigits_TypedDataContext45_ForReadOnly c121 = new CollectDigits_TypedDataContext45_ForReadOnly(locations, true);
                return c121.ValueType___Expr121Get();
            }
            if ((expressionId == 122))
            {
                CollectDigits_TypedDataContext45 c122 = new CollectDigits_TypedDataContext45(locations, true);
                return c122.GetLocation<Elderix.Routing.Workflow.Common.eActivityReturns>(new System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>(c122.ValueType___Expr122Get), new System.Action<Elderix.Routing.Workflow.Common.eActivityReturns>(c122.ValueType___Expr122Set));
            }
            if ((expressionId == 123))
            {
                CollectDigits_TypedDataContext40_ForReadOnly c123 = new CollectDigits_TypedDataContext40_ForReadOnly(locations, true);
                return c123.ValueType___Expr123Get();
            }
            if ((expressionId == 124))
            {
                CollectDigits_TypedDataContext40_ForReadOnly c124 = new CollectDigits_TypedDataContext40_ForReadOnly(locations, true);
                return c124.ValueType___Expr124Get();
            }
            if ((expressionId == 125))
            {
                CollectDigits_TypedDataContext40_ForReadOnly c125 = new CollectDigits_TypedDataContext40_ForReadOnly(locations, true);
                return c125.ValueType___Expr125Get();
            }
            if ((expressionId == 126))
            {
                CollectDigits_TypedDataContext40 c126 = new CollectDigits_TypedDataContext40(locations, true);
                return c126.GetLocation<Elderix.Routing.Workflow.Common.eActivityReturns>(new System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>(c126.ValueType___Expr126Get), new System.Action<Elderix.Routing.Workflow.Common.eActivityReturns>(c126.ValueType___Expr126Set));
            }
            if ((expressionId == 127))
            {
                CollectDigits_TypedDataContext40_ForReadOnly c127 = new CollectDigits_TypedDataContext40_ForReadOnly(locations, true);
                return c127.ValueType___Expr127Get();
            }
            if ((expressionId == 128))
            {
                CollectDigits_TypedDataContext40 c128 = new CollectDigits_TypedDataContext40(locations, true);
                return c128.GetLocation<Elderix.Routing.Workflow.Common.eActivityReturns>(new System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>(c128.ValueType___Expr128Get), new System.Action<Elderix.Routing.Workflow.Common.eActivityReturns>(c128.ValueType___Expr128Set));
            }
            if ((expressionId == 129))
            {
                CollectDigits_TypedDataContext2_ForReadOnly c129 = new CollectDigits_TypedDataContext2_ForReadOnly(locations, true);
                return c129.ValueType___Expr129Get();
            }
            if ((expressionId == 130))
            {
                CollectDigits_TypedDataContext2 c130 = new CollectDigits_TypedDataContext2(locations, true);
                return c130.GetLocation<Elderix.Routing.Workflow.Common.eActivityReturns>(new System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>(c130.ValueType___Expr130Get), new System.Action<Elderix.Routing.Workflow.Common.eActivityReturns>(c130.ValueType___Expr130Set));
            }
            return null;
        }
    }
}

#pragma warning disable 1591

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch {
    using System;
    using System.Activities;
    using System.Activities.XamlIntegration;
    using System.Collections.Generic;
    using System.ComponentModel;

    public partial class MenuBody : System.Activities.Activity, System.ComponentModel.ISupportInitialize, System.Activities.XamlIntegration.ICompiledExpressionRoot {

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object InvokeExpression(int expressionId, IList<LocationReference> locations, ActivityContext activityContext) {
            if ((this.rootActivity == null)) {
                this.rootActivity = this;
            }
            if ((this.dataContextActivities == null)) {
                this.dataContextActivities = MenuBody_TypedDataContext0_ForReadOnly.GetDataContextActivitiesHelper(this.rootActivity, this.forImplementation);
            }
            if ((expressionId == 0)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr0Get();
            }
            if ((expressionId == 1)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr1Get();
            }
            if ((expressionId == 2)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[2] == null)) {
                    tempCompiledDataContexts[2] = new MenuBody_TypedDataContext3(locations, activityContext, true);
                }
                MenuBody_TypedDataContext3 tempDataContext = ((MenuBody_TypedDataContext3)(tempCompiledDataContexts[2]));
                return tempDataContext.GetLocation<System.Int32>(new System.Func<System.Int32>(tempDataContext.ValueType___Expr2Get), new System.Action<System.Int32>(tempDataContext.ValueType___Expr2Set), expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 3)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr3Get();
            }
            if ((expressionId == 4)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[2] == null)) {
                    tempCompiledDataContexts[2] = new MenuBody_TypedDataContext3(locations, activityContext, true);
                }
                MenuBody_TypedDataContext3 tempDataContext = ((MenuBody_TypedDataContext3)(tempCompiledDataContexts[2]));
                return tempDataContext.GetLocation<System.String>(new System.Func<System.String>(tempDataContext.ValueType___Expr4Get), new System.Action<System.String>(tempDataContext.ValueType___Expr4Set), expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 5)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr5Get();
            }
            if ((expressionId == 6)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr6Get();
            }
            if ((expressionId == 7)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr7Get();
            }
            if ((expressionId == 8)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr8Get();
            }
            if ((expressionId == 9)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr9Get();
            }
            if ((expressionId == 10)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr10Get();
            }
            if ((expressionId == 11)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr11Get();
            }
            if ((expressionId == 12)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr12Get();
            }
            if ((expressionId == 13)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr13Get();
            }
            if ((expressionId == 14)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr14Get();
            }
            if ((expressionId == 15)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr15Get();
            }
            if ((expressionId == 16)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr16Get();
            }
            if ((expressionId == 17)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[2] == null)) {
                    tempCompiledDataContexts[2] = new MenuBody_TypedDataContext3(locations, activityContext, true);
                }
                MenuBody_TypedDataContext3 tempDataContext = ((MenuBody_TypedDataContext3)(tempCompiledDataContexts[2]));
                return tempDataContext.GetLocation<System.String>(new System.Func<System.String>(tempDataContext.ValueType___Expr17Get), new System.Action<System.String>(tempDataContext.ValueType___Expr17Set), expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 18)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr18Get();
            }
            if ((expressionId == 19)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr19Get();
            }
            if ((expressionId == 20)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr20Get();
            }
            if ((expressionId == 21)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr21Get();
            }
            if ((expressionId == 22)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext3_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[1] == null)) {
                    tempCompiledDataContexts[1] = new MenuBody_TypedDataContext3_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext3_ForReadOnly)(tempCompiledDataContexts[1])).ValueType___Expr22Get();
            }
            if ((expressionId == 23)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr23Get();
            }
            if ((expressionId == 24)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[3] == null)) {
                    tempCompiledDataContexts[3] = new MenuBody_TypedDataContext2(locations, activityContext, true);
                }
                MenuBody_TypedDataContext2 tempDataContext = ((MenuBody_TypedDataContext2)(tempCompiledDataContexts[3]));
                return tempDataContext.GetLocation<System.Int32>(new System.Func<System.Int32>(tempDataContext.ValueType___Expr24Get), new System.Action<System.Int32>(tempDataContext.ValueType___Expr24Set), expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 25)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr25Get();
            }
            if ((expressionId == 26)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr26Get();
            }
            if ((expressionId == 27)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr27Get();
            }
            if ((expressionId == 28)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[3] == null)) {
                    tempCompiledDataContexts[3] = new MenuBody_TypedDataContext2(locations, activityContext, true);
                }
                MenuBody_TypedDataContext2 tempDataContext = ((MenuBody_TypedDataContext2)(tempCompiledDataContexts[3]));
                return tempDataContext.GetLocation<System.String>(new System.Func<System.String>(tempDataContext.ValueType___Expr28Get), new System.Action<System.String>(tempDataContext.ValueType___Expr28Set), expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 29)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr29Get();
            }
            if ((expressionId == 30)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr30Get();
            }
            if ((expressionId == 31)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr31Get();
            }
            if ((expressionId == 32)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr32Get();
            }
            if ((expressionId == 33)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr33Get();
            }
            if ((expressionId == 34)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr34Get();
            }
            if ((expressionId == 35)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr35Get();
            }
            if ((expressionId == 36)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr36Get();
            }
            if ((expressionId == 37)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr37Get();
            }
            if ((expressionId == 38)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr38Get();
            }
            if ((expressionId == 39)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr39Get();
            }
            if ((expressionId == 40)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[3] == null)) {
                    tempCompiledDataContexts[3] = new MenuBody_TypedDataContext2(locations, activityContext, true);
                }
                MenuBody_TypedDataContext2 tempDataContext = ((MenuBody_TypedDataContext2)(tempCompiledDataContexts[3]));
                return tempDataContext.GetLocation<System.String>(new System.Func<System.String>(tempDataContext.ValueType___Expr40Get), new System.Action<System.String>(tempDataContext.ValueType___Expr40Set), expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 41)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr41Get();
            }
            if ((expressionId == 42)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr42Get();
            }
            if ((expressionId == 43)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr43Get();
            }
            if ((expressionId == 44)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[0] == null)) {
                    tempCompiledDataContexts[0] = new MenuBody_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                return ((MenuBody_TypedDataContext2_ForReadOnly)(tempCompiledDataContexts[0])).ValueType___Expr44Get();
            }
            if ((expressionId == 45)) {
                CompiledDataContext[] tempCompiledDataContexts = MenuBody_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 4);
                if ((tempCompiledDataContexts[3] == null)) {
                    tempCompiledDataContexts[3] = new MenuBody_TypedDataContext2(locations, activityContext, true);
                }
                MenuBody_TypedDataContext2 tempDataContext = ((MenuBody_TypedDataContext2)(tempCompiledDataContexts[3]));
                return tempDataContext.GetLocation<System.String>(new System.Func<System.String>(tempDataContext.ValueType___Expr45Get), new System.Action<System.String>(tempDataContext.ValueType___Expr45Set), expressionId, this.rootActivity, activityContext);
            }
            return null;
        }
    }
}

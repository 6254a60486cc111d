/*
 * Runs a workflow stored as compiled XAML on a background task, as one asynchronous step of the
 * enclosing workflow. BeginExecute snapshots the data-context values. The task then loads the file
 * named by FileName from the compiled-workflow directory, compiles its C# expressions, and invokes
 * it to completion with those values as inputs. The task doubles as the IAsyncResult, and
 * EndExecute surfaces any exception it threw.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Statements;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xaml;
using Microsoft.VisualBasic.Activities;
using jaltaRen.BAL.Settings;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class AsyncActivityWrapper : AsyncCodeActivity
    {
        public AsyncActivityWrapper()
        {
            // Body starts as an empty action, so reading Body.Handler does not meet a null Body.
            this.Body = new ActivityAction();
        }

        [Browsable(false)]
        public ActivityAction Body { set; get; }

        [Browsable(true)]
        public string FileName { get; set; }

        protected override IAsyncResult BeginExecute(AsyncCodeActivityContext context, AsyncCallback callback, object state)
        {
            // Values are read here, on the workflow thread, before the task starts; the task then
            // uses only this dictionary.
            IDictionary<string, object> inputs = GetArgumentsAndVariables(context);

            // Passing state makes it the task's AsyncState, which AsyncCodeActivity expects of the
            // IAsyncResult it gets back.
            Task task = Task.Factory.StartNew(_ =>
            {
                Activity activity = ActivityXamlServices.Load(Path.Combine(jaltaRen.BAL.Settings.Common.WorkflowCompiledDir, this.FileName));

                // C# expressions in a workflow loaded from XAML must be compiled before it can
                // run.
                Compile(activity as DynamicActivity);

                WorkflowInvoker.Invoke(activity, inputs);
            }, state);

            // The finished task is handed to the callback as the IAsyncResult, which lets the
            // runtime call EndExecute.
            task.ContinueWith(t => callback(t));
            return task;
        }

        /// <summary>
        /// GetAwaiter().GetResult() rethrows the task's own exception rather than an
        /// AggregateException, and returns at once if the task succeeded.
        /// </summary>
        protected override void EndExecute(AsyncCodeActivityContext context, IAsyncResult result)
        {
            ((Task)result).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Builds a DynamicActivity with one InArgument of matching type per data-context property,
        /// Result included, copies this activity's Visual Basic settings, and uses Body's handler
        /// as its implementation.
        /// </summary>
        private Activity CreateDynamicActivity(AsyncCodeActivityContext context)
        {
            DynamicActivity dynamicActivity = new DynamicActivity();
            dynamicActivity.Name = "AsyncActivity";

            foreach (PropertyDescriptor property in context.DataContext.GetProperties())
            {
                DynamicActivityProperty p = new DynamicActivityProperty();
                p.Name = property.Name;
                p.Type = typeof(InArgument<>).MakeGenericType(property.PropertyType);
                p.Value = Activator.CreateInstance(p.Type);
                dynamicActivity.Properties.Add(p);
            }

            //Okay, Now clone the settings
            VisualBasic.SetSettings(dynamicActivity, VisualBasic.GetSettings(this));
            dynamicActivity.Implementation = () => Body.Handler;

            return dynamicActivity;
        }

        private IDictionary<string, object> GetArgumentsAndVariables(AsyncCodeActivityContext context)
        {
            IDictionary<string, object> retval = new Dictionary<string, object>();

            foreach (PropertyDescriptor property in context.DataContext.GetProperties())
            {
                // Result is skipped, so the invoked workflow gets no input of that name.
                if (property.Name != "Result")
                {
                    retval.Add(property.Name, property.GetValue(context.DataContext));
                }
            }

            return retval;
        }

        private static void Compile(DynamicActivity dynamicActivity)
        {
            string className = dynamicActivity.GetType().ToString();
            // Names come from the activity's runtime type: for System.Activities.DynamicActivity,
            // the generated class is DynamicActivity_CompiledExpressionRoot in namespace
            // System.Activities.
            string activityName = className.Split('.').Last() + "_CompiledExpressionRoot";
            string activityNamespace = string.Join(".", Enumerable.Reverse(className.Split('.')).Skip(1).Reverse());
            TextExpressionCompilerSettings cs = new TextExpressionCompilerSettings
            {
                Activity = dynamicActivity,
                Language = "C#",
                ActivityName = activityName,
                ActivityNamespace = activityNamespace,
                RootNamespace = null,
                GenerateAsPartialClass = false,
                AlwaysGenerateSource = true,
            };

            TextExpressionCompilerResults cr = new TextExpressionCompiler(cs).Compile();

            // Any compile error stops execution with a generic exception that carries none of the
            // error details.
            if (cr.HasErrors)
            {
                throw new Exception("Compilation failed.");
            }

            //create compiled expression and assign it to activity
            var result = Activator.CreateInstance(cr.ResultType, dynamicActivity) as ICompiledExpressionRoot;
            // An instance of the generated class, built around the activity, is attached so that
            // its expressions run from compiled code.
            CompiledExpressionInvoker.SetCompiledExpressionRootForImplementation(dynamicActivity, result);
        }
    }
}

/*
 * Lists the employees of a Sage 50 company, writing for each one its key, ID, name, email,
 * inactive and sales-representative flags, and three phone numbers. Run passes the request to the
 * base class's RunWithCompany. ProcessCompany, LoadEntity, BuildKeyFilter and SaveEntity are
 * overrides of that base that supply the employee types, the employee list, a key filter and the
 * per-employee output.
 */
using System.Text;

using pT = System.InvalidOperationException;
using System.Collections.Generic;
using System;
using System.Transactions;
using System.Management;

using Sage.Peachtree.API.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace Sage50Connector
{
	/// <summary>
	/// Lists the employees of a Sage 50 company together with their contact details.
	/// </summary>
    class EmployeeSearch : SageOperation, IOperation
    {
        public EmployeeSearch()
        { 
            //Nothing to do.
        }

        private static String operationName = "listemployee";

		#region 'Implementation of IOperation'

        /// <summary>
        /// Builds the rsb:info descriptor from the base's namespace and input fragments, plus one
        /// output element for each column that SaveEntity writes.
        /// </summary>
        public String BuildDescriptor()
        {
            System.Text.StringBuilder rs = new System.Text.StringBuilder();

            rs.Append(
                 "<rsb:info" +
                 "                             desc='Searches employees in Sage 50 by customized criteria.'>");
            rs.Append(
                 namespaceDeclaration
                 + requiredInputs
                 + defaultInputs
                 + "<output name='sage50:key'                     desc='The primary key of the employee.' />"+
                 "<output name='sage50:id'                      desc='A RefId is an identifier assigned by the server whenever an object is added to Sage 50.TBD' />" +
                 "<output name='sage50:name'                    desc='Full or partial employee name.' />" +
                 "<output name='sage50:email'                   desc='The email address of the employee.'/>"+
                 "<output name='sage50:isinactive'              desc='This property indicates whether this object is currently disable for use by Sage 50.'/>" +
                 "<output name='sage50:issalesrepresentative'   desc='This property indicates whether this employee is a sales representative.'/>"+
                 "<output name='sage50:homephone'               desc='The home phone number of the employee.'/>" +
                 "<output name='sage50:workphone'               desc='The work phone number of the employee.'/>" +
                 "<output name='sage50:mobilephone'             desc='The mobile phone number of the employee.'/>");
            rs.Append(
                 "</rsb:info>");

            String rsRes = rs.ToString();
            return rsRes;

        }

		public void Run(RequestContext context)
		{
            RunWithCompany(context);
        }

        /// <summary>
        /// Passes load modifiers built from the request, together with the employee entity type and
        /// employee list type, to rH. It always returns null.
        /// </summary>
        protected sealed override Object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company Sage50Company)
		{
            Sage.Peachtree.API.Collections.Generic.LoadModifiers loadmodifier = BuildLoadModifiers(context);

            rH<Sage.Peachtree.API.Employee, Sage.Peachtree.API.EmployeeList>(context, Sage50Company, loadmodifier);
			Object rsRes = null;
			return rsRes;
		}

        /// <summary>
        /// Creates a new EmployeeList for the specified company.
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        protected sealed override Object LoadEntity(Sage.Peachtree.API.Company company)
		{
			Object rsRes = company.Factories.EmployeeFactory.List();

			return rsRes;
		}

		/// <summary>
		/// Writes one employee's columns. A non-Employee entity writes nothing here, but it still
		/// reaches base.SaveEntity because that call sits outside the null check.
		/// </summary>
		protected sealed override void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
            Sage.Peachtree.API.Employee rsRes = entity as Sage.Peachtree.API.Employee;
            if (rsRes != null)
            {
                WriteValue(context, "key", rsRes.Key.Guid.ToString());
                WriteValue(context, "id", rsRes.ID);
                WriteValue(context, "name", rsRes.Name);
                WriteValue(context, "email", rsRes.Email);
                WriteValue(context, "isinactive", rsRes.IsInactive.ToString());
                WriteValue(context, "issalesrepresentative", rsRes.IsSalesRepresentative.ToString());

                //Print and outputs tosage50 the telephone numbers.
                String HomePhone, WorkPhone, OtherPhone, Phone1, Phone2, MobilePhone;
                // SplitPhoneNumbers fills six out values from the PhoneNumbers collection. Only
                // home, work and mobile are written, matching the three phone outputs in the
                // descriptor.
                SplitPhoneNumbers(rsRes.PhoneNumbers, out HomePhone, out WorkPhone, out Phone1, out Phone2, out MobilePhone, out OtherPhone);

                WriteValue(context, "homephone", HomePhone);
                WriteValue(context, "workphone", WorkPhone);
                WriteValue(context, "mobilephone", MobilePhone);
            }
            base.SaveEntity(context, company, entity);
		}

        /// <summary>
        /// Returns the short type name Employee without its namespace.
        /// </summary>
        protected sealed override String GetEntityTypeName()
		{
			String rsRes = typeof(Sage.Peachtree.API.Employee).Name;
			return rsRes;
		}

		/// <summary>
		/// Filters on Employee.Key using the Guid parsed from the whole requested key value. Unlike
		/// the credit memo line search, no | splitting happens here, so the entire value goes to
		/// ParseGuid.
		/// </summary>
		protected sealed override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression expression)
		{
			Sage.Peachtree.API.Collections.Generic.FilterExpression rsRes = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("Employee.Key"), 
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.Employee>(ParseGuid(expression.agl.agy)))
                );
			return rsRes;
		}

		#endregion 'Implementation of IOperation'
    }
}

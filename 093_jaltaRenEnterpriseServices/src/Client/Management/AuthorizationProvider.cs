/*
 * Decides whether the current user may use given applications, scopes and operations by looking
 * them up in a permission data set and comparing their flags with a requested rule. The data set
 * comes from the constructor or, failing that, from the identity held by
 * `Authentication.Instance`. `CheckAccess` reads up to three keys from the caller's dictionary and
 * checks each value, or each string in a collection, with a per-kind lookup. All lookups share
 * `matchRule`, which requires every flag the rule asks for. Operations missing from the table fall
 * back to an "unrestricted" entry derived from their path. The caller's dictionary is always
 * emptied afterwards.
 */
using System;
using System.Collections;
using System.Linq;
using jaltaRen.Lookup;
using jaltaRen.EnterpriseServices.Management.Types;
using System.Diagnostics;

namespace jaltaRen.EnterpriseServices.Client.Management {
    
    public class AuthorizationProvider {
     
        #region Variable declarations

        /// <summary>
        /// Permission data set; once it is non-null it is reused for every later check.
        /// </summary>
        private DSAuthorization m_authorizationData;
        
        #endregion
        
        #region Methods
        
        /// <summary>
        /// Loads lazily, and only if no data was given: it copies the data from the current
        /// identity when that identity is a `UserIdentity`. It stays null otherwise, so later reads
        /// try again.
        /// </summary>
        protected DSAuthorization AuthorizationData { 
           get { 
               if (m_authorizationData == null) {
                   if (Authentication.Instance.CurrentIdentity != null) {
                       if (Authentication.Instance.CurrentIdentity is UserIdentity) {
                           m_authorizationData = ((UserIdentity)Authentication.Instance.CurrentIdentity).AuthorizationData;
                       }
                   }
               }
               return m_authorizationData; 
           } }

        public AuthorizationProvider() { }

        /// <summary>
        /// A null argument is allowed and makes the property fall back to the current identity on
        /// first use.
        /// </summary>
        public AuthorizationProvider(DSAuthorization aAuthorization) { m_authorizationData = aAuthorization; }

        /// <summary>
        /// Takes the first row matching both application and subsection, so duplicate rows after
        /// the first are ignored. With no match it returns `Hidden` rather than failing.
        /// </summary>
        public SecurityPermission GetPermissionFor(string aApplication, string aSubSection) {
            var row = AuthorizationData.tblApplicationPermissions.Where(aRow => aRow.Application == aApplication && aRow.SubSection == aSubSection).FirstOrDefault();
            if (row == null) { return SecurityPermission.Hidden; }
            return (SecurityPermission)row.Permission;
        }

        /// <summary>
        /// Each check that is present must pass, in the order application, scope, operation. An
        /// absent key or a null value skips that check, so an empty dictionary returns true. Within
        /// a collection, non-string and empty entries are skipped, and an empty collection passes.
        /// </summary>
        public bool CheckAccess(IDictionary parameters, IDictionary ruleParameters) {

            //Check for missing parameters
            if (parameters == null) { throw new ArgumentNullException("parameters"); }
            //Check whether auth data is loaded
            if (AuthorizationData == null) { throw new ArgumentNullException("m_authData - Could not load Auth Data from server"); }

            try {
                //Check for missing rules and use defaults
                var rule = ruleParameters as RuleParameters;
                // A missing rule, or any object that is not a `RuleParameters`, becomes a
                // view-only requirement, the same default that `ExtendedPrincipal` uses.
                if (rule == null) {
                    rule = new RuleParameters(true, false, false, false);
                }
            
                var application = parameters["application"];
                if (application != null) {

                    if (application is string) {
                        if (!checkApplication(application as string, rule)) {
                            return false;
                        }
                    } else if (application is ICollection)
                    {
                        ICollection apps = application as ICollection;
                        foreach (var app in apps)
                        {
                            // Only non-empty strings are checked; the first failing entry returns
                            // false at once.
                            if (app is string && !string.IsNullOrEmpty(app as string))
                            {
                                if (!checkApplication(app as string, rule))
                                {
                                    return false;
                                }
                            }
                        }
                    }      
                }

                var scope = parameters["scope"];
                if (scope != null) {

                    if (scope is string) {
                        if (!checkScope(scope as string, rule)) {
                            return false;
                        }
                    } else if (scope is ICollection)
                    {
                        ICollection scopes = scope as ICollection;
                        foreach (var scop in scopes)
                        {
                            if (scop is string && !string.IsNullOrEmpty(scop as string))
                            {
                                if (!checkScope(scop as string, rule))
                                {
                                    return false;
                                }
                            }
                        }
                    }      
                }

                var operation = parameters["operation"];
                if (operation != null) {

                    // The caller's rule is tried first against the operation's "unrestricted"
                    // entry. The explicit entry is consulted only if that fails, so a broad grant
                    // on the path wins over a narrower explicit row.
                    if (operation is string) {

                        //If the operation was not found in the operations list, use the ones from the unrestricted scope
                        if (!checkUnrestrictedOperation(operation as string, rule) && !checkOperation(operation as string, rule))
                        {
                            return false;
                        }                    
                    }
                    else if (operation is ICollection)
                    {
                        ICollection operations = operation as ICollection;
                        foreach (var oper in operations)
                        {
                            if (oper is string && !string.IsNullOrEmpty(oper as string))
                            {
                                // In a collection, an operation whose unrestricted fallback
                                // matches passes, and the remaining operations are still
                                // checked.
                                if (checkUnrestrictedOperation(oper as string, rule))
                                {
                                    continue;
                                }
                                else if (!checkOperation(oper as string, rule))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            finally {
                // Runs on every exit, including exceptions, so keys set for one check never carry
                // over into the next one on a shared dictionary.
                parameters.Clear();    
            }
            return true;
        }

        /// <summary>
        /// An unknown application name yields false. A known one carries only a single access flag,
        /// placed in the view slot, so any rule needing edit, create or delete fails here.
        /// </summary>
        private bool checkApplication(string application, RuleParameters rule) {
            bool result = false;
            var possibleApp = AuthorizationData.tblApplications.FindByName(application);
            if (possibleApp != null) {
                RuleParameters appParameters = new RuleParameters(possibleApp.HasAccess, false, false, false);
                result = matchRule(rule, appParameters); 
            }
            return result;
        }

        /// <summary>
        /// Same scheme as `checkApplication`, applied to the security scopes table.
        /// </summary>
        private bool checkScope(string scope, RuleParameters rule) {
            bool result = false;
            var possibleScope = AuthorizationData.tblSecurityScopes.FindByName(scope);
            if (possibleScope != null) {
                RuleParameters scopeParameters = new RuleParameters(possibleScope.HasAccess, false, false, false);
                result = matchRule(rule, scopeParameters); 
            }
            return result;
        }

        private bool checkOperation(string operation, RuleParameters rule) {
            bool result = false;
            var possibleOperation = AuthorizationData.tblSecurityOperations.FindByName(operation);
            if (possibleOperation != null) {

                result = matchRule(rule, new RuleParameters(possibleOperation.View, possibleOperation.Edit, possibleOperation.Create, possibleOperation.Del));
            } else {

                //It could be that the operation does not explicitly exist in the operations list. Therefore, check for 'fallbacks' within the unrestricted category                
                int lastOperationPathIndex = operation.IndexOf("/", 7) + 1;
                string unrestrictedOperation = operation.Remove(lastOperationPathIndex, operation.Length - lastOperationPathIndex);

                unrestrictedOperation = unrestrictedOperation + "unrestricted";
                possibleOperation = AuthorizationData.tblSecurityOperations.FindByName(unrestrictedOperation);
                if (possibleOperation != null) {
                    // This fallback ignores the caller's rule: the unrestricted row must grant all
                    // four flags to pass.
                    result = matchRule(new RuleParameters(true, true, true, true), new RuleParameters(possibleOperation.View, possibleOperation.Edit, possibleOperation.Create, possibleOperation.Del));
                }
            }

            return result;
        }

        private bool checkUnrestrictedOperation(string operation, RuleParameters rule)
        {
            bool result = false;

            // If no '/' follows index 7, `IndexOf` returns -1, the index becomes 0, and the whole
            // string is removed, giving just "unrestricted". A string shorter than 7 characters
            // makes `IndexOf` throw.
            int lastOperationPathIndex = operation.IndexOf("/", 7) + 1;
            string unrestrictedOperation = operation.Remove(lastOperationPathIndex, operation.Length - lastOperationPathIndex) + "unrestricted";
            var unrestrictedRule = AuthorizationData.tblSecurityOperations.FindByName(unrestrictedOperation);
            if (unrestrictedRule != null)
            {
                result = matchRule(rule, new RuleParameters(unrestrictedRule.View, unrestrictedRule.Edit, unrestrictedRule.Create, unrestrictedRule.Del));
            }

            return result;
        }

        /// <summary>
        /// Flags set to false in the definition are not checked. For example, a definition of
        /// (view) against a row of (view, no edit) passes, while a definition of (view, edit)
        /// against the same row fails on edit.
        /// </summary>
        private bool matchRule(RuleParameters ruleDefinition, RuleParameters ruleToMatch) {
            if (ruleDefinition.Delete == true && (ruleDefinition.Delete != ruleToMatch.Delete)) {
                return false;
            }
            if (ruleDefinition.Create == true && (ruleDefinition.Create != ruleToMatch.Create)) {
                return false;
            }
            if (ruleDefinition.Edit == true && (ruleDefinition.Edit != ruleToMatch.Edit)) {
                return false;
            }
            if (ruleDefinition.View == true && (ruleDefinition.View != ruleToMatch.View)) {
                return false;
            }
            return true;
        }

        #region Test methods

        /// <summary>
        /// Calls to these count helpers are removed by the compiler unless DEBUG is defined. Each
        /// counts rows matching the name and throws when the count is zero.
        /// </summary>
        [Conditional("DEBUG")]
        private void checkOperationDefinition(string operation) {
            int found = (int)AuthorizationData.tblSecurityOperations.Compute("Count(uid)", "operationName = " + operation);
            if (found == 0) { throw new Exception("Not a valid Operation definition. You must supply a valid Operation. " + operation); }
        }

        [Conditional("DEBUG")]
        private void checkScopeDefinition(string scope) {
            int found = (int)AuthorizationData.tblSecurityScopes.Compute("Count(uid)", "scopeName = " + scope);
            if (found == 0) { throw new Exception("Not a valid Scope definition. You must supply a valid Scope. " + scope); }
        }

        [Conditional("DEBUG")]
        private void checkApplicationDefinition(string application) {
            int found = (int)AuthorizationData.tblApplications.Compute("Count(uid)", "application = " + application);
            if (found == 0) { throw new Exception("Not a valid Application definition. You must supply a valid Application. " + application); }
        }
        #endregion
        #endregion
    }
}

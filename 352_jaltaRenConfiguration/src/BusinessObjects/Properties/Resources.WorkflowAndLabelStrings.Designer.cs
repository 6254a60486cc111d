namespace jaltaRen.Configuration.BusinessObjects.Properties {
    public partial class Resources {
        public static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }

        public static string AgentGreetingConfiguration {
            get {
                return ResourceManager.GetString("AgentGreetingConfiguration", resourceCulture);
            }
        }

        public static string AgentReportingRegex {
            get {
                return ResourceManager.GetString("AgentReportingRegex", resourceCulture);
            }
        }

        public static string AgentWorkflowValidationNotEnabled {
            get {
                return ResourceManager.GetString("AgentWorkflowValidationNotEnabled", resourceCulture);
            }
        }

        public static string Callflow {
            get {
                return ResourceManager.GetString("Callflow", resourceCulture);
            }
        }

        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }

        public static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }


        public static string WorkflowValidationNotEnabled {
            get {
                return ResourceManager.GetString("WorkflowValidationNotEnabled", resourceCulture);
            }
        }
    }
}

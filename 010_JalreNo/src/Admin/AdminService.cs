namespace JalreNo.Admin {
    /// <summary>
    /// The admin service that the proxy uses: the generated service with the parameters passed
    /// through unchanged, and the admin tag shapes that Utils reads (a tag whose body is not JSON is
    /// taken as its plain Value).
    /// </summary>
    public class AdminService : JalreNo.Admin.Generated.AdminService
    {

        public AdminService(CloudLinkParams param) : base(param)
        {
        }

        public class AdminTag
        {
            public string TagId { get; set; }

            public object Value { get; set; }
        }

        public class AdminTagCollection
        {
        }
    }
}

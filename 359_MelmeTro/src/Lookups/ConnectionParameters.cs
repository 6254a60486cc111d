using System;

namespace Lookups
{/**********************************************************************/
    /* Class used to store SAP connection's properties.                   */
    /**********************************************************************/

    internal sealed class ConnectionParameters : DataValueBase
    {
        internal TextBuilder Client = new TextBuilder();
        internal int systemNumber;
        internal TextBuilder Destination = new TextBuilder();
        internal TextBuilder GatewayHost = new TextBuilder();
        internal TextBuilder GatewayService = new TextBuilder();
        internal TextBuilder AppServerHost = new TextBuilder();
        internal TextBuilder Password = new TextBuilder();
        internal TextBuilder User = new TextBuilder();
        internal int connectionType;
        internal TextBuilder Language = new TextBuilder();
        internal TextBuilder Router = new TextBuilder();
        internal TextBuilder MessageServerHost = new TextBuilder();
        internal TextBuilder LogonGroup = new TextBuilder();
        internal TextBuilder SystemName = new TextBuilder();
        internal TextBuilder SncMyName = new TextBuilder();
        internal TextBuilder SncPartnerName = new TextBuilder();
        internal TextBuilder SncLibrary = new TextBuilder();

        public static String DefaultLanguage = "EN";

        private Boolean sncEnabled;
        private int sncQop;

        /**********************************************************************/
        /* This method returns the length of a String.                        */
        /**********************************************************************/
        public int GetLength(String h)
        {
            int l = h.Length;
            return l;
        }


        public ConnectionParameters()
        {
            systemNumber = 0;
            Language.yh(ConnectionParameters.DefaultLanguage);
            connectionType = 0;
            sncEnabled = false;
            sncQop=-1;
        }//SAPProperties()

        /**********************************************************************/
        /* This method returns the client set on this connection.             */
        /**********************************************************************/
        public String GetClient()
        {
            String l = Client.bu();
            return l;
        }//GetSAPCLIENT

        /**********************************************************************/
        /* This method returns the destination.                               */
        /**********************************************************************/
        public String GetDestination()
        {
            String l = Destination.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns the gateway host.                              */
        /**********************************************************************/
        public String GetGatewayHost()
        {
            String l = GatewayHost.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns the gateway service.                           */
        /**********************************************************************/
        public String GetGatewayService()
        {
            String l = GatewayService.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns the application server host.                   */
        /**********************************************************************/
        public String GetAppServerHost()
        {
            String l = AppServerHost.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns the password set on this connection.           */
        /**********************************************************************/
        public String GetPassword()
        {
            String l = Password.bu();
            return l;
        }//GetSAPPASSWD

        /**********************************************************************/
        /* This method returns the system number.                             */
        /**********************************************************************/
        public int GetSystemNumber()
        {
            int l = systemNumber;
            return l;
        }

        /**********************************************************************/
        /* This method returns the username set on this connection.           */
        /**********************************************************************/
        public String GetUser()
        {
            String l = User.bu();
            return l;
        }//GetSAPUSER

        /**********************************************************************/
        /* This method returns the language being used on this connection.    */
        /**********************************************************************/
        public String GetLanguage()
        {
            String l = Language.bu();
            return l;
        }//GetSAPLANG

        /**********************************************************************/
        /* This method returns the router string.                             */
        /**********************************************************************/
        public String GetRouter()
        {
            String l = Router.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns the connection type.                           */
        /**********************************************************************/
        public int GetConnectionType()
        {
            int l = connectionType;
            return l;
        }

        /**********************************************************************/
        /* This method returns the message server host.                       */
        /**********************************************************************/
        public String GetMessageServerHost()
        {
            String l = MessageServerHost.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns the Group for this connection.                 */
        /**********************************************************************/
        public String GetLogonGroup()
        {
            String l = LogonGroup.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns the r3Name for this connection.                */
        /**********************************************************************/
        public String GetSystemName()
        {
            String l = SystemName.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns the SNC name of this side.                     */
        /**********************************************************************/
        public String GetSncMyName()
        {
            String l = SncMyName.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns the SNC partner name.                          */
        /**********************************************************************/
        public String GetSncPartnerName()
        {
            String l = SncPartnerName.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns the SNC library location.                      */
        /**********************************************************************/
        public String GetSncLibrary()
        {
            String l = SncLibrary.bu();
            return l;
        }

        /**********************************************************************/
        /* This method returns whether or not SNC is enabled on the connection*/
        /**********************************************************************/
        public Boolean IsSncEnabled()
        {
            Boolean l = sncEnabled;
            return l;
        }//IsSNCEnabled

        /**********************************************************************/
        /* This method returns the SNC quality of protection.                 */
        /**********************************************************************/
        public int GetSncQop()
        {
            int l = sncQop;
            return l;
        }

        /**********************************************************************/
        /* This method sets the client to use for the SAP AS connection.     */
        /**********************************************************************/
        public int SetClient(String h)
        {
            int l = this.Client.yh(h);
            return l;
        }//CLIENT

        /**********************************************************************/
        /* This method sets the value sent as DEST.                           */
        /**********************************************************************/
        public int SetUser(String h)
        {
            int l = this.Destination.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the gateway host.                                 */
        /**********************************************************************/
        public int SetGatewayHost(String h)
        {
            int l = this.GatewayHost.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the gateway service.                              */
        /**********************************************************************/
        public int SetGatewayService(String h)
        {
            int l = this.GatewayService.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the value sent as ASHOST.                         */
        /**********************************************************************/
        public int SetDestination(String h)
        {
            int l = this.AppServerHost.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the password to use for the SAP AS connection.   */
        /**********************************************************************/
        public int SetPassword(String h)
        {
            int l = this.Password.yh(h);
            return l;
        }//PASSWD

        /**********************************************************************/
        /* This method sets the system number.                                */
        /**********************************************************************/
        public int SetSystemNumber(int h)
        {
            systemNumber = h;
            int l = 0;
            return l;
        }

        /**********************************************************************/
        /* This method sets the value sent as USER.                           */
        /**********************************************************************/
        public int SetRouterUser(String h)
        {
            int l = this.User.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the language to use for the SAP AS connection.   */
        /* The value is the 2 character SAP language code (e.g. "EN").        */
        /**********************************************************************/
        public int SetLanguage(String h)
        {
            int l = this.Language.yh(h);
            return l;
        }//LANG

        /**********************************************************************/
        /* This method sets the router string.                                */
        /**********************************************************************/
        public int SetRouter(String h)
        {
            int l = this.Router.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the message server host.                          */
        /**********************************************************************/
        public int SetMessageServerHost(String h)
        {
            int l = this.MessageServerHost.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the Group used for the connection.                */
        /**********************************************************************/
        public int SetLogonGroup(String h)
        {
            int l = this.LogonGroup.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the r/3 name used for the connection.             */
        /**********************************************************************/
        public int SetSystemName(String h)
        {
            int l = this.SystemName.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method allows the driver to use enabled SNC security          */
        /**********************************************************************/
        public int SetSncEnabled(Boolean h)
        {
            this.sncEnabled = h;
            int l = 0;
            return l;
        }

        /**********************************************************************/
        /* This method sets the SNC quality of protection.                    */
        /**********************************************************************/
        public int SetSncQop(int h)
        {
            this.sncQop = h;
            int l = 0;
            return l;
        }

        /**********************************************************************/
        /* This method sets the SNC name of this side.                        */
        /**********************************************************************/
        public int SetSncMyName(String h)
        {
            int l = this.SncMyName.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the SNC partner name.                             */
        /**********************************************************************/
        public int SetSncPartnerName(String h)
        {
            int l = this.SncPartnerName.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the SNC library location.                         */
        /**********************************************************************/
        public int SetSncLibrary(String h)
        {
            int l = this.SncLibrary.yh(h);
            return l;
        }

        /**********************************************************************/
        /* This method sets the connection type that the driver will 		  */
        /* use at connect time.                                               */
        /**********************************************************************/
        public int SetConnectionType(int h)
        {
            if (h > 4)
            {
                throw new RfcException(817, "Invalid connection type value.");
            }
            this.connectionType = h;
            int l = 0;
            return l;
        }

        /**********************************************************************/
        /* This method resets the properties set for this object.             */
        /**********************************************************************/
        public int Reset()
        {

            this.Client.by();
            this.Destination.by();
            this.GatewayHost.by();
            this.GatewayService.by();
            this.AppServerHost.by();
            this.Password.by();
            this.systemNumber = 0;
            this.User.by();
            this.MessageServerHost.by();
            this.LogonGroup.by();
            this.SystemName.by();
            Language.yh(ConnectionParameters.DefaultLanguage);
            int l = 0;
            return l;
        }//Reset()

        /**********************************************************************/
        /* This method adds a name and integer value pair to the TextBuilder. */
        /**********************************************************************/
        private int AppendIntParameter(TextBuilder h, String B, int W)
        {
            int l = 0;
            h.yW(' ');
            h.bG(B);
            h.yW('=');
            h.bm(W);
            int a = l;
            return (a);
        }

        /**********************************************************************/
        /* This method adds a name value pair to the TextBuilder, unless the  */
        /* value is empty.                                                    */
        /**********************************************************************/
        private int AppendParameter(TextBuilder h, String B, String W)
        {
            /*  example: CLIENT=d8c                                           */
            int l = 0;
            if (this.GetLength(W) == 0)
            {
                return 0;
            }
            h.yW(' ');
            h.bG(B);
            h.yW('=');
            h.bG(W);
            int a = l;
            return (a);
        }

        /**********************************************************************/
        /* This method constructs the SAP connection String.                  */
        /**********************************************************************/
        public int BuildLogonString(TextBuilder h)
        {

            int l = 0;
            //Header
            h.by();
            h.yh("TYPE=3 ");

            AppendParameter(h, "CLIENT", this.GetClient());
            AppendParameter(h, "USER", this.GetUser());
            AppendParameter(h, "PASSWD", this.GetPassword());
            AppendParameter(h, "LANG", this.GetLanguage());
            AppendParameter(h, "DEST", this.GetDestination());
            AppendParameter(h, "GWHOST", this.GetGatewayHost());
            AppendParameter(h, "GWSERV", this.GetGatewayService());
            AppendParameter(h, "ASHOST", this.GetAppServerHost());
            AppendIntParameter(h, "SYSNR", this.GetSystemNumber());
            AppendParameter(h, "MSHOST", this.GetMessageServerHost());
            AppendParameter(h, "R3NAME", this.GetSystemName());
            AppendParameter(h, "GROUP", this.GetLogonGroup());

            if (IsSncEnabled() == true)
            {
                AppendIntParameter(h, "SNC_MODE", 1);

                if (this.GetSncQop() != -1)
                    AppendIntParameter(h, "SNC_QOP", this.GetSncQop());

                AppendParameter(h, "SNC_MYNAME", this.GetSncMyName());
                AppendParameter(h, "SNC_PARTNERNAME", this.GetSncPartnerName());
                AppendParameter(h, "SNC_LIB", this.GetSncLibrary());
            }
            int a = l;

            return a;
        }
    }//SAPProperties
}

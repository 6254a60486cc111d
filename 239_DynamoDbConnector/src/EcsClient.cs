/*
 * Builds a query to a remote product catalogue service from an endpoint, an operation name, an
 * optional tag and caller-added name/value pairs, sends it through the base class and feeds the
 * reply into a ResponseErrorReader. That reader is shared state: it first shows whether the reply
 * held an Error element, which either raises ServiceException 701 or, with ThrowExceptionOnError
 * off, goes to the listener's failure callback, and it is then walked to locate the item children.
 * Execute reads the locale, operation index, tag and parameter list, so their setters must run
 * before it, and Reset restores the defaults. Notifications reach a listener only when the owner
 * implements IEcsListener.
 */
namespace DynamoDbConnector
{
    /// <summary>
    /// Executes a request against the product catalogue service, captures the XML result
    /// and updates the base QueryServiceBase class with that result data.
    /// </summary>
    internal sealed class EcsClient : QueryServiceBase
    {

        /// <summary>
        /// the treatment of results
        /// </summary>
        private ResponseErrorReader errorReader;

        /// <summary>
        /// Index into the endpoint table in GetEndpointUrl; 0 to 5 pick an entry, and any other
        /// value gets the same endpoint as 0.
        /// </summary>
        private int locale;

        /// <summary>
        /// Index into the operation names in GetOperationName; 0 to 17 pick a name, and any other
        /// value gets the same name as 0.
        /// </summary>
        private int operationIndex;

        /// <summary>
        /// Number of children from firstItemIndex to the last child, inclusive; SelectItem rejects
        /// any index above it.
        /// </summary>
        private int itemCount;

        private int selectedItem;

        /// <summary>
        /// 1-based child position where Execute found the first match, or 0 after Reset.
        /// </summary>
        private int firstItemIndex;

        /// <summary>
        /// True after Reset; decides whether a reply error throws ServiceException 701 or goes to
        /// NotifyFailure, and is changed through the ThrowExceptionOnError setting.
        /// </summary>
        private bool throwOnError;

        /// <summary>
        /// TextPair entries in the order they were added; Execute sends them after the fixed pairs,
        /// and Reset clears them.
        /// </summary>
        private ObjectList requestParameters = new ObjectList();

        /// <summary>
        /// Added to the request only when its g() is positive, so after Reset no AssociateTag pair
        /// is sent.
        /// </summary>
        private TextBuilder associateTag = new TextBuilder();

        private TextBuilder itemPath = new TextBuilder();

        private TextBuilder itemXPath = new TextBuilder();

        private TextBuilder extraPath = new TextBuilder();

        /// <summary>
        /// Filled through the Url setting; when its g() is positive it takes precedence over the
        /// locale table.
        /// </summary>
        private TextBuilder customUrl = new TextBuilder();

        /// <summary>
        /// Stays null unless the owner implements IEcsListener, which is why each Notify method
        /// checks it first.
        /// </summary>
        private IEcsListener listener = null;

        /// <summary>
        /// Construction succeeds even when Reset throws ServiceException, because the catch
        /// swallows it.
        /// </summary>
        public EcsClient(object owner, object context) : base(owner, context)
        {
            if (owner is IEcsListener)
            {
                listener = (IEcsListener)owner;
            }
            // The reader must exist before Reset runs, since Reset calls errorReader.H.
            errorReader = new ResponseErrorReader(this);
            try
            {
                Reset();
            }
            catch (ServiceException)
            {
            }
        }

        public int SetAssociateTag(string value)
        {
            int result = associateTag.u(value);
            return result;
        }

        public int SetItemPath(string value)
        {
            int result = itemPath.u(value);
            return result;
        }

        /// <summary>
        /// No range check is made; out-of-range locales fall back to the default endpoint when the
        /// request is built.
        /// </summary>
        public int SetLocale(int value)
        {
            this.locale = value;
            int result = 0;
            return result;
        }

        public int SetOperationIndex(int value)
        {
            operationIndex = value;
            int result = 0;
            return result;
        }

        /// <summary>
        /// Forwards the path to errorReader.fU and returns 0 whatever happens there.
        /// </summary>
        public int AppendPath(string path)
        {
            errorReader.fU(path);
            int result = 0;
            return result;
        }

        /// <summary>
        /// Valid indexes run from 1 to ItemCount, so while ItemCount is 0 every call throws 702.
        /// The index is turned into a child position: with firstItemIndex 3 and index 2, position
        /// is 2 + 3 - 1 = 4 and the path is "[2]/[4]/".
        /// </summary>
        public int SelectItem(int index)
        {
            int result = 0;

            if (index < 1 || index > GetItemCount())
            {
                throw new ServiceException(702, "ItemIndex must be greater than zero and less than or equal to ItemCount.");
            }
            selectedItem = index;
            int position = index + firstItemIndex - 1;
            TextBuilder path = new TextBuilder();
            path.M("[2]/[");
            path.I(position);
            path.M("]/");

            // we knock out the complete path
            AppendPath("/");
            AppendPath(path.k());
            int ad = result;
            return ad;
        }


        public ObjectList GetResultItems()
        {
            ObjectList items = errorReader.P();
            return items;
        }

        public ObjectList GetResultRoot()
        {
            ObjectList items = errorReader.k();
            return items;
        }


        public int GetLocale()
        {
            int result = this.locale;
            return result;
        }

        public int GetOperationIndex()
        {
            int result = operationIndex;
            return result;
        }

        public string GetTitle()
        {
            string result = errorReader.mk();
            return result;
        }

        public string GetAuthor()
        {
            string result = errorReader.mS();
            return result;
        }

        public string GetPrice()
        {
            string result = errorReader.mq();
            return result;
        }

        public string GetImageUrl()
        {
            string result = errorReader.my();
            return result;
        }

        public string GetIsbn()
        {
            string result = errorReader.mt();
            return result;
        }

        public string GetDetailPageUrl()
        {
            string result = errorReader.mH();
            return result;
        }

        public string GetAsin()
        {
            string result = errorReader.mP();
            return result;
        }

        public int GetItemCount()
        {
            int result = itemCount;
            return result;
        }

        /// <summary>
        /// Gives every request field its default: throwOnError true, locale 0, operation 0, no tag
        /// and an empty parameter list. It also passes true to errorReader.H, the same call the
        /// CacheContent setting uses.
        /// </summary>
        public int Reset()
        {
            u("2011-08-01");

            base.H();
            P();
            requestParameters.Clear();


            // clear XPaths
            itemXPath.u("");
            itemPath.u("");
            errorReader.H(true);

            itemCount = 0;

            selectedItem = 0;
            firstItemIndex = 0;

            throwOnError = true;

            associateTag.u("");

            this.locale = 0;

            operationIndex = 0;
            int result = 0;
            return result;
        }

        /// <summary>
        /// A name for which the IParameterValidator g check returns 0 is dropped without notice;
        /// both branches return 0, so the caller cannot tell. Names are not compared with earlier
        /// entries, so repeating a name adds a second pair.
        /// </summary>
        public int AddRequestParameter(string name, string value)
        {
            int ab;

            if (((IParameterValidator)this).g(name) == 0)
            {
                ab = 0;
            }
            else
            {
                ab = 0;
                TextPair pair = new TextPair();
                pair.SetPrimary(name);
                pair.SetSecondary(value);
                requestParameters.Add(pair);
            }
            int ad = ab;
            return ad;
        }

        /// <summary>
        /// Builds and sends one request, then checks the reply for an error and finds the first
        /// item. The fixed Service, Operation and optional AssociateTag pairs go through W.I before
        /// W.q receives the caller's list, so caller parameters follow them.
        /// </summary>
        public int Execute()
        {
            int result = 0;

            P();

            k(GetEndpointUrl());
            this.W.I("Service", "AWSECommerceService");

            // fixed query string name/values
            this.W.I("Operation", this.GetOperationName());
            if (this.associateTag.g() > 0)
            {
                this.W.I("AssociateTag", this.associateTag.k());
            }

            // user-defined query string name/values
            this.W.q(this.requestParameters);
            this.Lk(0L);

            base.H();

            // Clears the Error flags and text from any earlier reply before this one is parsed.
            this.errorReader.Reset();

            SendAndParse();
            this.errorReader.E(Base64Helper.Nl(LH()));
            // The message has the form "code: message". When throwOnError is false the listener
            // gets it and execution goes on to the item scan.
            if (this.errorReader.HasError())
            {
                TextBuilder message = new TextBuilder();
                message.u(this.errorReader.ErrorCode());
                message.M(": ");
                message.M(this.errorReader.ErrorMessage());
                if (this.throwOnError)
                {
                    throw new ServiceException(701, message.k());
                }
                this.NotifyFailure(701, message.k());
            }

            // Move to the correct location
            errorReader.fU("/");

            errorReader.fU("[2]");
            // Children under "[2]" are compared one by one against itemName, taken from mS with
            // vv(g() - 1) applied, and the loop stops at the first match.
            int childCount = errorReader.mf();
            int firstMatch = 0;
            TextBuilder itemName = new TextBuilder();
            itemName.u(errorReader.mS());
            itemName.vv(itemName.g() - 1);
            for (int index = 1; index <= childCount; index++)
            {
                TextBuilder path = new TextBuilder();
                path.M("[2]/[");
                path.I(index);
                path.M("]");
                errorReader.fU("/");
                errorReader.fU(path.k());
                if (itemName.H(errorReader.mS()))
                {
                    firstMatch = index;
                    break;
                }
            }
            // With 12 children and a first match at index 3, firstItemIndex is 3 and itemCount is
            // 12 + 1 - 3 = 10, covering children 3 to 12.
            if (firstMatch != 0)
            {
                this.firstItemIndex = firstMatch;
                this.itemCount = childCount + 1 - this.firstItemIndex;

                // Must follow the itemCount assignment, because SelectItem checks its index
                // against GetItemCount and throws 702 otherwise.
                this.SelectItem(1);
                this.itemXPath.u(itemName.k());
            }
            else
            {
                // When no child matches, only "/" is passed to AppendPath and no item is selected.
                AppendPath("/");
            }
            int ag = result;
            return ag;
        }

        /// <summary>
        /// Sends R() through W.W and hands the reply text to KV. On ServiceException it reads LH();
        /// an empty body rethrows the original exception, and a body with an Error element becomes
        /// a 701 failure, thrown or sent to the listener according to throwOnError.
        /// </summary>
        protected internal int SendAndParse()
        {
            int result = 0;
            try
            {
                TextBuilder response = new TextBuilder();
                this.W.W(this.R(), response);
                this.KV(response.k());
            }
            catch (ServiceException ex)
            {
                TextBuilder content = new TextBuilder();
                TextBuilder unused = new TextBuilder();
                content.q(LH());
                if (content.g() != 0)
                {
                    errorReader.E(content.k());
                    // A reply body without an Error element rethrows the original
                    // ServiceException.
                    if (this.errorReader.HasError())
                    {
                        TextBuilder message = new TextBuilder();
                        message.u(errorReader.ErrorCode());
                        message.M(": ");
                        message.M(this.errorReader.ErrorMessage());
                        if (this.throwOnError)
                        {
                            throw new ServiceException(701, message.k());
                        }
                        NotifyFailure(701, message.k());
                    }
                    else
                    {
                        throw ex;
                    }
                }
                else
                {
                    throw ex;
                }
            }
            int af = result;
            return af;
        }

        /// <summary>
        /// A non-empty customUrl wins; otherwise the locale picks one of six entries, and locale 7
        /// gets the same endpoint as locale 0.
        /// </summary>
        private string GetEndpointUrl()
        {
            string url;
            if (customUrl.g() > 0)
            {
                url = customUrl.k();
            }
            else
            {
                switch (this.GetLocale())
                {
                    case 0:
                        url = "http://ecs.amazonaws.com/onca/xml";
                        break;
                    case 1:
                        url = "http://ecs.amazonaws.co.uk/onca/xml";
                        break;
                    case 2:
                        url = "http://ecs.amazonaws.de/onca/xml";
                        break;
                    case 3:
                        url = "http://ecs.amazonaws.jp/onca/xml";
                        break;
                    case 4:
                        url = "http://ecs.amazonaws.fr/onca/xml";
                        break;
                    case 5:
                        url = "http://ecs.amazonaws.ca/onca/xml";
                        break;
                    default:
                        url = "http://ecs.amazonaws.com/onca/xml";
                        break;
                }
            }
            return url;
        }

        /// <summary>
        /// Operation index 9 gives "ItemLookup", while 18 or -1 give the same name as index 0.
        /// </summary>
        private string GetOperationName()
        {
            string name;
            switch (GetOperationIndex())
            {
                case 0:
                    name = "BrowseNodeLookup";
                    break;

                case 1:
                    name = "CartAdd";
                    break;

                case 2:
                    name = "CartClear";
                    break;

                case 3:
                    name = "CartCreate";
                    break;

                case 4:
                    name = "CartGet";
                    break;

                case 5:
                    name = "CartModify";
                    break;

                case 6:
                    name = "CustomerContentLookup";
                    break;

                case 7:
                    name = "CustomerContentSearch";
                    break;

                case 8:
                    name = "Help";
                    break;

                case 9:
                    name = "ItemLookup";
                    break;

                case 10:
                    name = "ItemSearch";
                    break;

                case 11:
                    name = "ListLookup";
                    break;

                case 12:
                    name = "ListSearch";
                    break;

                case 13:
                    name = "SellerListingLookup";
                    break;

                case 14:
                    name = "SellerListingSearch";
                    break;

                case 15:
                    name = "SellerLookup";
                    break;

                case 16:
                    name = "SimilarityLookup";
                    break;

                case 17:
                    name = "TransactionLookup";
                    break;

                default:
                    name = "BrowseNodeLookup";
                    break;

            }
            return name;
        }

        /// <summary>
        /// Gets or sets a configuration setting.
        /// </summary>
        protected internal override string GetSetting(ConfigSetting setting)
        {
            // Each known name is checked with setting.R. When setting.b() is true the branch
            // returns the current value, so the bool settings come back as "True" or "False"
            // through string.Concat. Otherwise it stores setting.u(), or setting.I() for Url, and
            // returns an empty string. Any other name goes to the base class.
            if (setting.R("CacheContent"))
            {
                if (setting.b())
                {
                    return string.Concat(errorReader.t());
                }
                errorReader.H(setting.u());
            }
            else if (setting.R("ResolveXPathOnSet"))
            {
                if (setting.b())
                {
                    return string.Concat(errorReader.C());
                }
                errorReader.f(setting.u());
            }
            else if (setting.R("ThrowExceptionOnError"))
            {
                if (setting.b())
                {
                    return string.Concat(throwOnError);
                }
                throwOnError = setting.u();
            }
            else if (setting.R("Url"))
            {
                if (setting.b())
                {
                    return customUrl.k();
                }
                customUrl.u(setting.I());
            }
            else
            {
                return base.GetSetting(setting);
            }
            return "";
        }


        public override void NotifyCode(int code, string text)
        {
            if (listener != null)
            {
                listener.oJ(code, text);
            }
        }

        /// <summary>
        /// Only name, code and text are forwarded to listener.Qi.
        /// </summary>
        public override void NotifyDetail(string name, int code, string text, string extra)
        {
            if (listener != null)
            {
                listener.Qi(name, code, text);
            }
        }

        /// <summary>
        /// The base class handles the alert before the listener sees it.
        /// </summary>
        public override void NotifyAlert(int code, string text)
        {
            base.NotifyAlert(code, text);
            if (listener != null)
            {
                listener.oc(code, text);
            }
        }

        /// <summary>
        /// Forwarded only while the IParameterValidator S member is null, even when a listener is
        /// set.
        /// </summary>
        public override void NotifyNotice(string name, string value)
        {
            if (listener != null && ((IParameterValidator)this).S == null)
            {
                listener.oa(name, value);
            }
        }

        public override void NotifyTrace(string name, int code, string text)
        {
            if (listener != null)
            {
                listener.Qe(name, code, text);
            }
        }

        /// <summary>
        /// Passes a failure code and message to the listener, if one has been set.
        /// </summary>
        public void NotifyFailure(int code, string text)
        {
            if (listener != null)
            {
                listener.oB(code, text);
            }
        }
    }
}

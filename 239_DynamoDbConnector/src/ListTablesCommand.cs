/*
 * Lists every table name by repeating a table-listing run and feeding each page's
 * lastevaluatedtablename back as tablestartname until ApiHelper.yP reports it empty. Pages
 * collected through AddItem are then walked by this class's Initialize, which emits one row per
 * table name.
 */
namespace DynamoDbConnector
{
    class ListTablesCommand : DynamoBatchOperation, IConnector, ICommandHandler
    {
        private int rowLimit;
        private NodeList pages;

        public ListTablesCommand()
        {
            rowLimit = -1;
            pages = new NodeList();
        }

        public void Execute(ConnectorContext context)
        {
            // base is named explicitly because this class declares its own
            // Initialize(ConnectorContext), which is the output step called at the end.
            base.Initialize(context);

            string last = "";
            pages.Clear();
            do
            {
                context.G(new DynamoDbListTablesCommand(), resultSet, this);

                // pages is not cleared inside the loop, so this check can fail only on the first
                // pass, when the first run yields no page.
                if (pages.b() > 0)
                {
                    // The continuation name is taken from the page pages.f() returns and decides
                    // whether the loop runs again.
                    last = ((ColumnInfo)pages.f()).LQ("lastevaluatedtablename");
                    resultSet.Lm("tablestartname", last);
                }
                else
                    throw ExceptionFactory.j("ReturnTablesException", "No tables found. Please check your connection settings.");
            } while (!ApiHelper.yP(last));

            Initialize(context);
        }

        /// <summary>
        /// Walks every collected page and emits one tablename row per entry, so a table appearing
        /// on two pages would be emitted twice.
        /// </summary>
        public void Initialize(ConnectorContext context)
        {
            for (int i = 0; i < pages.b(); i++)
            {
                ColumnInfo page = (ColumnInfo)pages.l(i);

                for (int ii = 0; ii < page.LL("tablenames"); ii++)
                {
                    context.QT("tablename", page.Lo("tablenames", ii));
                    context.LF();
                }
            }
        }

        public string GetDescription()
        {
            JsonBuffer info = new JsonBuffer();

            info.Lh("<rsb:info                     desc='Executes a stored procedure.'>");
            info.Lh("<input name='*'               desc='Inputs may vary for various operations.' />");
            info.Lh("<output name='tablename'           desc='Displayed table name.' />");
            info.Lh("<output name='internaltablename'   desc='Internal table name.' />");
            info.Lh("<output name='basetemplate'        desc='Base template for the table.' />");
            info.Lh("</rsb:info>");

            string result = info.ToString();
            return result;
        }

        public void AddItem(ColumnInfo item)
        {
            pages.Add(item);
        }

    }
}

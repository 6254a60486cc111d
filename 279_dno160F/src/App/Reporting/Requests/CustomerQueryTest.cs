/*
 * Builds a JSON body whose q field holds the fixed query SELECT id FROM customer, hands it to
 * ConnectionHelper.wT, sets a url entry through kU and reads the reply with a
 * SuiteQLResponseHandler; GetDescription returns an empty string.
 */
namespace App.Reporting.Requests {

    internal class CustomerQueryTest : CustomerQueryBase, ICustomerQueryRunner {
        public string GetDescription() {
            return "";
        }

        public void Execute(IRequestContext context) {
            this.y(context);
            string body = "{\"q\":" + TextUtil.Ao("SELECT id FROM customer") + "}";
            ConnectionHelper.wT(this.A, this.b, body);
            this.A.kU("url", ConnectionHelper.wY(this.b.GetConnectionProperty(ConnectionKeys.D), 1, 0));
            SuiteQLResponseHandler handler = new SuiteQLResponseHandler();
            this.q(handler, context, this.A, null);
        }
    }
}

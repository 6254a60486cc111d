/*
 * Adds one entity. r returns the rsb:info descriptor: the shared IIP.P inputs plus elementName,
 * indexed propertyname#/propertyvalue# pairs and an eloqua:* output. W builds a body with L and
 * calls Y with "post" and the target from this.s. The oY override takes the response text.
 */
using EvdeFen.Eloqua.System;

namespace duo150U
{
    class IIC : IIt, Ug
    {
        public string r()
        {
            Fe ww = new Fe();
            ww.oY("<rsb:info                    desc='Adds a given entity.'>");
            ww.oY(IIP.P);
            ww.oY("<input name='elementName'     desc='The element type.' required='true' />");
            ww.oY("<input name='propertyname#'   desc='The name of a property to insert.' />");
            ww.oY("<input name='propertyvalue#'  desc='The value of the property to insert. Use the index# to match the name and data.' />");
            ww.oY("<output name='eloqua:*'       desc='Output all properties of the inserted object.' />");
            ww.oY("</rsb:info>");
            return ww.ToString();
        }

        public void W(dh maps)
        {
            string name = maps.pv("elementName");
            // elementName is checked before L or Y runs, so a missing name throws th directly and
            // is not wrapped by the catch below.
            if (tM.eV(name))
            {
                throw new th("You must specify an element name");
            }
            string body = L(name, maps);
            try
            {
                Y(maps, "post", this.s(name, "post", maps), body);
            }
            catch (System.Exception uu)
            {
                // Any failure of Y, including one raised while the response is handled, is
                // rethrown as an AppendRow error whose {0} is filled with uu.H().
                throw IIz.J("AppendRow", "The entry could not be added: {0}", uu.H());
            }
        }

        protected internal override void oY(dh maps, string s)
        {
            if (tM.eV(s))
            {
                throw IIz.J("AppendRow", "Response is empty");
            }
            // A non-empty response is parsed with only "/id" registered under the output name
            // "id", and no repeat paths.
            IgM res = new IgM(maps);
            Xo p = new Xo();
            p.M("/id", "id");
            res.T(s, p, new Xk<string>(), false);
        }
    }
}

namespace rno150O
{
    using System;
    using nYbwRHd;

    internal class dwO : dwA, FF, dP
    {

        public void I(EQ context)
        {
            bbl = context;
            this.Q = context.GS();
            nC.b(context.GE(), this.Q, false);
            dwb.L(context, this.Q);
            String operationName = (String)context.Mc("operationname");
            a.Clear();
            ((Eg)context).a(dwA.h.F(operationName), Q, (dP)this);
            m();
        }

        public void m()
        {
            for (int index = 0; index < a.h(); index++)
            {
                ER result = (((ER)a.m(index)));
                ER output = ((ER)((Lb)bbl.GW()).Q());
                output.Eo(result.u());
                bbl.GJ();
            }
        }

        public String X()
        {
            mP info = (mP)new mP();
            info.GV("<rsb:info                     desc='Executes a stored procedure.'>");
            info.GV("<input name='operationname'   desc='The name of the operation being executed.' required='true' />");
            info.GV("<input name='*'               desc='Inputs may vary for various operations.' />");
            info.GV("<output name='id'             desc='Id of the returned entity.' />");
            info.GV("<output name='*'              desc='Entities may be returned with many values.' />");
            info.GV("</rsb:info>");

            String result = info.ToString();
            return (result);
        }

        public void M(LX item)
        {
            // Each item must be an Lb, or the cast throws InvalidCastException.
            ER entity = ((Lb)item).Q();
            a.Add((Object)entity);
        }
    }

    class dwR : dP
    {
        public String O = "";
        public String d = "";
        public String b = "";
        Rn bbp = new Rn();

        public void M(LX item)
        {
            bbp.Add(item);
        }
    }
}

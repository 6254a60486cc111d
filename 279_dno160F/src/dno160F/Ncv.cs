/*
 * Executes an operation chosen by name and writes its results as output rows. O calls E, gets the
 * operation from f using the operationname input, clears C, runs the operation through Q with this
 * as the receiver, and then lets N write what GR collected.
 */
using EvdeFen.Sql;
using EvdeFen.Xients;

namespace dno160F
{
    internal class Ncv : NcU, t, Ae
    {
        public void O(NNv input)
        {
            this.E(input);
            t operation = this.f(input.xn("operationname"));
            this.C.Clear();
            this.Q(operation, input, this.bda, this);
            this.N();
        }

        /// <summary>
        /// For each result in C, every netsuite: field is written under its name without the
        /// nine-character prefix, with one R.Z call per value index k; R.mc() is called once per
        /// result.
        /// </summary>
        public void N()
        {
            for (int i = 0; i < this.C.k(); i++)
            {
                NhS result = this.C.I(i);
                string[] fieldNames = result.mp("netsuite:*");
                for (int j = 0; j < fieldNames.Length; j++)
                {
                    string name = fieldNames[j].Substring(9);
                    string fieldName = fieldNames[j];
                    for (int k = 0; k < result.mS(fieldName); k++)
                    {
                        this.R.Z(name, result.cB(fieldName, k), k);
                    }
                }
                this.R.mc();
            }
        }

        public string i()
        {
            NgF info = new NgF();
            info.VH("<rsb:info                     desc='Executes a stored procedure.'>");
            info.VH("<input name='operationname'   desc='The name of the operation being executed.' required='true' />");
            info.VH("<input name='*'               desc='Inputs may vary for various operations.' />");
            info.VH("<output name='*'              desc='Outputs may be returned with many values.' />");
            info.VH("</rsb:info>");
            string result = info.ToString();
            return result;
        }

        public void GR(NhS item)
        {
            this.C.Add(item);
        }
    }
}

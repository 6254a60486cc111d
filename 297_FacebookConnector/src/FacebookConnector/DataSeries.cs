/*
 * Holds one series of insight values and its end time. The constructor builds the list from p and
 * writes an empty string at each position from 0 while the position is below points.Ed().
 */
namespace FacebookConnector
{
    internal sealed class DataSeries
    {
        public ItemList points = new ItemList();
        public string endTime = "";
        public DataSeries(int p)
        {
            this.points = new ItemList(p);
            int num = 0;
            while (num < this.points.Ed())
            {
                this.points.Es("", num);
                num++;
            }
        }
    }
}

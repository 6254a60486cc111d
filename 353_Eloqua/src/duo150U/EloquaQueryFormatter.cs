namespace duo150U { 
    internal class EloquaQueryFormatter : gP	{
        public override Xk<string> I() {
            Xk<string> items = formatter.I();
            return items;
        }
        public override string n(string key, Ih context) { 
            string text = formatter.n(key, context);
            return text;
        }
        private EloquaCriteriaFormatter formatter = new EloquaCriteriaFormatter();
    }
}

namespace jaltaRen.Server.Registry
{
    public abstract class V46110ZENVAFENBase : RegistryBase
    {
        protected const string S_REGBASE_6110ZENVAFEN = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\";

        /// <summary>
        /// The hive name is appended to the ZENVAFEN base key, so it should end with a backslash when
        /// further names follow.
        /// </summary>
        public V46110ZENVAFENBase(string sProgramHive)
            : base(S_REGBASE_6110ZENVAFEN + sProgramHive)
        {
        }
    }
}

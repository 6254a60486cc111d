namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    public abstract class Listener
    {
        /// <summary>
        /// The Context passed to this Listener.
        /// Allows for access to YoursiteConfig and License infomation.
        /// </summary>
        public Context Context { get; set; }

        /// <summary>
        /// Start will be called prior to any record being processed
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Finish will be called after all records have been processed
        /// </summary>
        public abstract void Finish();

        /// <summary>
        /// Abstract, so every check has to supply its own description text.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// HandleSmdrRecord will be called for every SMDR record moving through the Distribution Engine
        /// </summary>
        /// <param name="record">The CallAccounting (SMDR) record to be analysed</param>
        public virtual void HandleSmdrRecord(int mediaId, SmdrRecord record)
        { }

        /// <summary>
        /// HandleAcdRecord will be called for every ACD record moving through the Distribution Engine
        /// </summary>
        /// <param name="record">The ACD activity record to be analysed</param>
        public virtual void HandleAcdRecord(int mediaId, AcdRecord record)
        { }

        /// <summary>
        /// Retreives the name of the check.  Defaults to the implemented classname
        /// </summary>
        public virtual string Name { get { return GetType().Name; } }

    }
}

namespace QueueMonitor
{
    /// <summary>
    /// Written from Main's statistics grids: one named value a row.
    /// </summary>
    public class PropertyValue<T>
    {
        public string Name { get; private set; }
        public T Value { get; private set; }

        public PropertyValue(string name, T value)
        {
            Name = name;
            Value = value;
        }
    }
}

namespace App.Factories{
    /// <summary>
    /// Factory that supplies the concrete product.
    /// </summary>
    internal sealed class ProductFactory : FactoryBase {
        /// <summary>
        /// Creates a new product instance.
        /// </summary>
        public override IProduct Create() {
            // Each call returns a new Product; instances are never cached or shared between
            // callers.
            IProduct database = new Product();
            return database;
        }
    }
}

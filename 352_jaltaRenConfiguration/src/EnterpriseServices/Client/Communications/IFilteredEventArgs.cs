namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    /// <summary>
    /// Event data that can be tested against a filter expression.
    /// </summary>
    public interface IFilteredEventArgs
    {
      /// <summary>
      /// Gets or sets the filter expression.
      /// </summary>
      /// <value>The filter expression.</value>
      string FilterExpression { get; set; }

      /// <summary>
      /// Gets a value indicating whether this instance is match.
      /// </summary>
      /// <value><c>true</c> if this instance is match; otherwise, <c>false</c>.</value>
      bool IsMatch { get; }
    }
}

using System;

namespace Symerix.GridComponent.Annotations
{
  /// <summary>
  /// Marks an element whose value may be null, so analysis warns when it is used without a null
  /// check.
  /// </summary>
  [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate,
    AllowMultiple = false)]
  public sealed class CanBeNullAttribute : Attribute { }

  /// <summary>
  /// Indicates that the value of the marked element could never be <c>null</c>.
  /// </summary>
  /// <example><code>
  /// [NotNull] object Foo() {
  ///   return null; // Warning: Possible 'null' assignment
  /// }
  /// </code></example>
  [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate,
    AllowMultiple = false)]
  public sealed class NotNullAttribute : Attribute { }

  /// <summary>
  /// Indicates that the marked method builds string by format pattern and (optional) arguments.
  /// Parameter, which contains format string, should be given in constructor. The format string
  /// should be in <see cref="string.Format(IFormatProvider,string,object[])"/>-like form.
  /// </summary>
  /// <example><code>
  /// [StringFormatMethod("message")]
  /// void ShowError(string message, params object[] args) { /* do something */ }
  /// void Foo() {
  ///   ShowError("Failed: {0}"); // Warning: Non-existing argument in format string
  /// }
  /// </code></example>
  [AttributeUsage(
    AttributeTargets.Constructor | AttributeTargets.Method,
    AllowMultiple = false)]
  public sealed class StringFormatMethodAttribute : Attribute
  {
    /// <summary>
    /// Specifies which parameter of an annotated method should be treated as Format-String
    /// </summary>
    public StringFormatMethodAttribute([NotNull] string formatParameterName)
    {
      // The name must match one of the annotated method's parameters; that parameter is treated as
      // the format string.
      FormatParameterName = formatParameterName;
    }
    
    /// <summary>
    /// Set only through the constructor, so the attribute stays fixed after it is applied.
    /// </summary>
    [NotNull] public string FormatParameterName { get; private set; }
  }

  /// <summary>
  /// Indicates that the function argument should be string literal and match one
  /// of the parameters of the caller function. For example, ReSharper annotates
  /// the parameter of <see cref="System.ArgumentNullException"/>.
  /// </summary>
  /// <example><code>
  /// void Foo(string param) {
  ///   if (param == null)
  ///     throw new ArgumentNullException("par"); // Warning: Cannot resolve symbol
  /// }
  /// </code></example>
  [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
  public sealed class InvokerParameterNameAttribute : Attribute { }
  
  /// <summary>
  /// Indicates that the method is contained in a type that implements
  /// <c>System.ComponentModel.INotifyPropertyChanged</c> interface and this method
  /// is used to notify that some property value has changed.
  /// </summary>
  /// <remarks>
  /// The method should be non-static and conform to one of the supported signatures:
  /// <list>
  /// <item><c>NotifyChanged(string)</c></item>
  /// <item><c>NotifyChanged(params string[])</c></item>
  /// <item><c>NotifyChanged{T}(Expression{Func{T}})</c></item>
  /// <item><c>NotifyChanged{T,U}(Expression{Func{T,U}})</c></item>
  /// <item><c>SetProperty{T}(ref T, T, string)</c></item>
  /// </list>
  /// </remarks>
  /// <example><code>
  /// [NotifyPropertyChangedInvocator]
  /// void NotifyChanged(string propertyName) { ... }
  ///
  /// string _name;
  ///
  /// string Name
  /// {
  ///   get { return _name; }
  ///   set { _name = value; NotifyChanged("LastName"); /* Warning */ }
  /// }
  /// </code>
  /// Example of generated <c>NotifyChanged</c> method implementation:
  /// <code>
  /// public event PropertyChangedEventHandler PropertyChanged;
  ///
  /// [NotifyPropertyChangedInvocator]
  /// protected virtual void NotifyChanged(string propertyName)
  /// {
  ///   if (PropertyChanged != null)
  ///     PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
  /// }
  /// </code></example>
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
  public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
  {
    /// <summary>
    /// With no name, the whole annotated method is taken as the change notifier.
    /// </summary>
    public NotifyPropertyChangedInvocatorAttribute() { }
    /// <summary>
    /// The name identifies which parameter carries the changed property's name.
    /// </summary>
    public NotifyPropertyChangedInvocatorAttribute([NotNull] string parameterName)
    {
      // Stored as given; analysis compares it with the method's parameter names.
      ParameterName = parameterName;
    }
    
    /// <summary>
    /// Set only through the constructor; it is left null when the parameterless constructor is
    /// used.
    /// </summary>
    [NotNull] public string ParameterName { get; private set; }
  }
  
  /// <summary>
  /// Describes dependency between method input and output.
  /// </summary>
  /// <syntax>
  /// <p>Function Definition Table syntax:</p>
  /// <list>
  /// <item>FDT      ::= FDTRow [;FDTRow]*</item>
  /// <item>FDTRow   ::= Input => Output | Output <= Input</item>
  /// <item>Input    ::= ParameterName: Value [, Input]*</item>
  /// <item>Output   ::= [ParameterName: Value]* {halt|stop|void|nothing|Value}</item>
  /// <item>Value    ::= true | false | null | notnull | canbenull</item>
  /// </list>
  /// If the method has single input parameter, it's name could be omitted.<br/>
  /// Using <c>halt</c> (or <c>void</c>/<c>nothing</c>, which is the same)
  /// for method output means that the methos doesn't return normally (throws or terminates the process).<br/>
  /// Value <c>canbenull</c> is only applicable for output parameters.<br/>
  /// You can use multiple <c>[ContractAnnotation]</c> for each FDT row, or use single attribute
  /// with rows separated by semicolon. There is no notion of order rows, all rows are checked
  /// for applicability and applied per each program state tracked by R# analysis.<br/>
  /// </syntax>
  /// <examples><list>
  /// <item><code>
  /// [ContractAnnotation("=> halt")]
  /// public void TerminationMethod()
  /// </code></item>
  /// <item><code>
  /// [ContractAnnotation("null => halt; notnull => canbenull")]
  /// public bool GetValue(string s) // A method that returns null if the parameter is null, and not null if the parameter is not null
  /// </code></item>
  /// <item><code>
  /// [ContractAnnotation("s:null => true")]
  /// public bool RemoveValue(string s)
  /// // A method that returns true if the parameter is null
  /// </code></item>
  /// <item><code>
  /// [ContractAnnotation("a:true => false; b:false => false")]
  /// public bool MyAndMethod(bool a, bool b)
  /// // A method that returns false if the first or second argument are false
  /// </code></item>
  /// <item><code>
  /// [ContractAnnotation("=> true, result: notnull; => false, result: null")]
  /// public bool TryParse(string s, out Person result)
  /// </code></item>
  /// </list></examples>
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
  public sealed class ContractAnnotationAttribute : Attribute
  {
    /// <summary>
    /// Delegates with forceFullStates set to false, so analysis applies only the states the
    /// contract states explicitly.
    /// </summary>
    public ContractAnnotationAttribute([NotNull] string contract) 
      : this(contract, false) { }
    /// <summary>
    /// The contract must follow the function definition table syntax described above, with rows
    /// separated by semicolons.
    /// </summary>
    public ContractAnnotationAttribute([NotNull] string contract, bool forceFullStates)
    {
      // Several rows may share one string, and AllowMultiple lets them be split across attributes;
      // row order has no effect.
      Contract = contract;
      // When true, analysis is asked to consider every program state rather than only those the
      // contract names.
      ForceFullStates = forceFullStates;
    }
    
    /// <summary>
    /// Set only through the constructor, so the contract text cannot change after it is applied.
    /// </summary>
    [NotNull] public string Contract { get; private set; }
    /// <summary>
    /// Defaults to false through the one-argument constructor.
    /// </summary>
    public bool ForceFullStates { get; private set; }
  }
}

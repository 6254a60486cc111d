using System;

namespace rzo150m
{
  /// <summary>
  /// Class used to group a loan statement request query and response data together
  /// </summary>
  internal sealed class HxW : HWg
  {
    private static string[] AccountTypes = { "AUTO", "CONSUMER", "MORTGAGE", "COMMERCIAL", "STUDENT", "MILITARY", "SMB", "CONSTR", "HOMEEQUITY" };

    /// <summary>The AccountType The designator for the type of loan.</summary>
    private int accountType;
    /// <summary>An internal helper object.</summary>
    private HFW template = new HFW();
    /// <summary>The LoanAccountNumber The loan account number included in the request.</summary>
    private HFx loanAccountNumber = new HFx();
    /// <summary>The StartDateTimestamp The start date for the statement range including any time information.</summary>
    private HFx startDate = new HFx();
    /// <summary>The EndDateTimestamp The end date for the statement range including any time information.</summary>
    private HFx endDate = new HFx();
    /// <summary>The AvailableBalanceAmount The running balance amount provided.</summary>
    private HFx availableBalance = new HFx();
    /// <summary>The DateTimeBalanceAsOf The date to which the available balance applies.</summary>
    private HFx availableBalanceDate = new HFx();
    /// <summary>Buffer for the formatted available balance date.</summary>
    private HFx availableDateBuffer = new HFx();

    /// <summary>The PrincipalBalanceAmount The current principal balance of the loan.</summary>
    private HFx principalBalance = new HFx();

    /// <summary>The date to which the principal balance applies.</summary>
    private HFx principalBalanceDate = new HFx();
    /// <summary>Buffer for the formatted principal balance date.</summary>
    private HFx principalDateBuffer = new HFx();

    /// <summary>The YearToDatePrincipalPaidAmt The year-to-date principal amount paid.</summary>
    private HFx principalYearToDate = new HFx();
    /// <summary>The LifetimePrincipalPaidAmt The lifetime principal amount paid.</summary>
    private HFx principalLifetime = new HFx();
    /// <summary>The marketing information of the response.</summary>
    private HFx marketingInfo = new HFx();
    /// <summary>The CurrencyDefault The default currency.</summary>
    private HFx defaultCurrency = new HFx();
    /// <summary>The owning object notified of data requests and errors.</summary>
    private HxO owner = null;
    /// <summary>A list of transaction record object for a loan transaction download.</summary>
    private HmT transactions = new HmT();

    /// <summary>A list of loan closing records for a loan statement end download.</summary>
    private HmT closings = new HmT();

    #region HxW()
    /// <summary>
    /// Constructor used to create a request object of the given type.
    /// </summary>
    public HxW(object parent, object state)
      : base(parent, state)
    {
      bool notOwner = !(parent is HxO);

      if (!notOwner)
      {
        this.owner = (HxO)parent;
      }

      try
      {
        Initialize();
      }
      catch (Hvk error)
      {
        j(error);
      }
    }
    #endregion

    #region a(string value)
    /// <summary>
    /// Method for setting the LoanAccountNumber The loan account number included in the request. to the
    /// desired string value.
    /// </summary>
    /// <param name="value">
    /// The input string value.
    /// </param>
    public void a(string value)
    {
      this.loanAccountNumber.C(value);
    }
    #endregion

    #region l(int value)
    /// <summary>
    /// Method for setting the AccountType to the desired int value.
    /// </summary>
    /// <param name="value">
    /// The input value.
    /// </param>
    /// <exception cref="rzo150m.Hvk">
    /// An Hvk exception is thrown if the AccountType value is
    /// of an unknown type.
    /// </exception>
    public void l(int value)
    {
      bool valid = value >= 0 && value < 9;

      if (!valid)
      {
        throw new Hvk(202, "AccountType is invalid.");
      }

      this.accountType = value;
    }
    #endregion

    #region I(string value)
    /// <summary>
    /// Method for setting the EndDateTimestamp The end date for the statement range including any time
    /// information. to the desired string value.
    /// </summary>
    /// <returns>
    /// A return value indicating the status of the operation.
    /// </returns>
    /// <param name="value">
    /// The input string value.
    /// </param>
    public int I(string value)
    {
      K(endDate, value);
      int result = 0;
      return result;
    }
    #endregion

    #region S(string value)
    /// <summary>
    /// Method for setting the StartDateTimestamp The start date for the statement range including any time
    /// information. to the desired string value.
    /// </summary>
    /// <returns>
    /// A return value indicating the status of the operation.
    /// </returns>
    /// <param name="value">
    /// The input string value.
    /// </param>
    public int S(string value)
    {
      K(startDate, value);
      int result = 0;
      return result;
    }
    #endregion

    #region t()
    /// <summary>
    /// Method for getting the LoanAccountNumber The loan account number included in the request. of the object.
    /// </summary>
    /// <returns>
    /// A string value which is the LoanAccountNumber The loan account number included in the request. of the object.
    /// </returns>
    public string t()
    {
      string result = this.loanAccountNumber.a();
      return result;
    }
    #endregion

    #region V()
    /// <summary>
    /// Method for getting the CurrencyDefault The default currency. of the object.
    /// </summary>
    /// <returns>
    /// A string value which is the CurrencyDefault The default currency. of the object.
    /// </returns>
    public string V()
    {
      string result = this.defaultCurrency.a();
      return result;
    }
    #endregion

    #region q()
    /// <summary>
    /// Method for getting the marketing information of the object.
    /// </summary>
    /// <returns>
    /// A string value which is the marketing information of the object.
    /// </returns>
    public string q()
    {
      string result = this.marketingInfo.a();
      return result;
    }
    #endregion

    #region u()
    /// <summary>
    /// Method for getting the PrincipalBalanceAmount The current principal balance of the loan. of the object.
    /// </summary>
    /// <returns>
    /// A string value which is the PrincipalBalanceAmount The current principal balance of the loan. of the object.
    /// </returns>
    public string u()
    {
      string result = Bl(this.principalBalance.a());
      return result;
    }
    #endregion
    #region C()
    /// <summary>
    /// Method for getting the YearToDatePrincipalPaidAmt The year-to-date principal amount paid. of the object.
    /// </summary>
    /// <returns>
    /// A string value which is the YearToDatePrincipalPaidAmt The year-to-date principal amount paid. of the object.
    /// </returns>
    public string C()
    {
      string result = Bl(this.principalYearToDate.a());
      return result;
    }
    #endregion
    #region K()
    /// <summary>
    /// Method for getting the LifetimePrincipalPaidAmt The lifetime principal amount paid. of the object.
    /// </summary>
    /// <returns>
    /// A string value which is the LifetimePrincipalPaidAmt The lifetime principal amount paid. of the object.
    /// </returns>
    public string K()
    {
      string result = Bl(this.principalLifetime.a());
      return result;
    }
    #endregion

    #region N()
    /// <summary>
    /// Method for getting the AvailableBalanceAmount The running balance amount provided. of the object.
    /// </summary>
    /// <returns>
    /// A string value which is the AvailableBalanceAmount The running balance amount provided. of the object.
    /// </returns>
    public string N()
    {
      string result = Bl(this.availableBalance.a());
      return result;
    }
    #endregion

    #region m()
    /// <summary>
    /// Method for getting the date to which the principal balance applies.
    /// </summary>
    /// <returns>
    /// A string value which is the date to which the principal balance applies.
    /// </returns>
    public string m()
    {
      string result = V(principalDateBuffer, principalBalanceDate.a());
      return result;
    }
    #endregion

    #region G()
    /// <summary>
    /// Method for getting the DateTimeBalanceAsOf The date to which the available balance applies. of the object.
    /// </summary>
    /// <returns>
    /// A string value which is the DateTimeBalanceAsOf The date to which the available balance applies. of the object.
    /// </returns>
    public string G()
    {
      string result = V(availableDateBuffer, availableBalanceDate.a());
      return result;
    }
    #endregion

    #region h()
    /// <summary>
    /// Method for getting the list of Hxi objects of the object.
    /// </summary>
    /// <returns>
    /// An HmT object which is the list of Hxi objects.
    /// </returns>
    public HmT h()
    {
      HmT result = this.transactions;
      return result;
    }
    #endregion

    #region d()
    /// <summary>
    /// Method for getting the list of HxE objects of the object.
    /// </summary>
    /// <returns>
    /// An HmT object which is the list of HxE objects.
    /// </returns>
    public HmT d()
    {
      HmT result = this.closings;
      return result;
    }
    #endregion

    #region Initialize()
    /// <summary>
    /// Internal method used to initialize this object.
    /// </summary>
    private void Initialize()
    {
      ResetFields();
    }
    #endregion

    #region PrepareTemplate()
    /// <summary>
    /// Internal method used to prepare the statement loan request object for XML.
    /// </summary>
    /// <returns>
    /// A return value indicating the status of the operation.
    /// </returns>
    private int PrepareTemplate()
    {
      int result;
      bool notStatement = !(gs() == 0);

      if (!notStatement)
      {
        template.e("<LOANSTMTTRNRQ>\r\n" +
          "<TRNUID>~0~</TRNUID>\r\n" +
          "<LOANSTMTRQ>\r\n" +
          "<LOANACCTFROM>\r\n" +
          "<LOANACCTID>~1~</LOANACCTID>\r\n" +
          "<LOANACCTTYPE>~2~</LOANACCTTYPE>\r\n" +
          "</LOANACCTFROM>\r\n" +
          "<INCTRAN>\r\n" +
          "~3~" + // Start Date
          "~4~" + // End Date
          "<INCLUDE>Y</INCLUDE>\r\n" +
          "</INCTRAN>\r\n" +
          "~5~" + // Include Image
          "</LOANSTMTRQ>\r\n" +
          "</LOANSTMTTRNRQ>\r\n");
      }
      else
      {
        notStatement = !(gs() == 1);
        if (!notStatement)
        {
          template.e("");
        }
      }

      result = 0;
      return result;
    }
    #endregion

    #region ResetFields()
    /// <summary>
    /// Internal method used to initialize all variables.
    /// </summary>
    private void ResetFields()
    {
      a("");
      l(0);
      I("");
      S("");
      AR();
    }
    #endregion

    #region AR()
    /// <summary>
    /// Method for clearing the contents of this object.
    /// </summary>
    /// <returns>
    /// A return value indicating the status of the operation.
    /// </returns>
    public override int AR()
    {
      availableBalance.C(""); // amount
      availableBalanceDate.C(""); // date
      principalBalance.C(""); // principal
      principalBalanceDate.C(""); // date
      this.principalYearToDate.C(""); // year
      principalLifetime.C(""); // life
      this.marketingInfo.C(""); // market info
      this.defaultCurrency.C(""); // currency
      transactions.Clear();
      int result = base.AR();
      return result;
    }
    #endregion

    #region Ab()
    /// <summary>
    /// Method for resetting the cached data of this object.
    /// </summary>
    public override void Ab()
    {
      ResetFields();
      base.Ab();
    }
    #endregion

    #region ValidateRequired()
    /// <summary>
    /// Internal method used to validate the required fields for this 
    /// object.
    /// </summary>
    /// <exception cref="rzo150m.Hvk">
    /// An Hvk exception is thrown if one or more required properties are not defined.
    /// </exception>
    private void ValidateRequired()
    {
      bool hasNumber = !(((HWi)this).V(t()) == 0);

      if (!hasNumber)
      {
        throw new Hvk(2000, "Missing required field: Loan Account Number is missing in the request.");
      }
    }
    #endregion

    #region cH(HFx output, bool append)
    /// <summary>
    /// Internal method used to generate the digest portion of the request object.
    /// </summary>
    /// <param name="output">
    /// An output buffer object.
    /// </param>
    /// <param name="append">
    /// An output flag determining if this method should append to the buffer object.
    /// True: returned content be appended to the buffer
    /// False: returned content will replace any existing buffer content 
    /// </param>

    public override void cH(HFx output, bool append)
    {
      PrepareTemplate();
      string[] values = new string[6];
      Bh(E);
      values[0] = E.a();
      values[1] = t();
      values[2] = AccountTypes[accountType];

      HFx startText = new HFx();
      if (startDate.V() > 0)
      {
        startText.C("<DTSTART>");
        startText.j(startDate.a());
        startText.j("</DTSTART>");
        startText.j("\r\n");
      }
      values[3] = startText.a();

      HFx endText = new HFx();
      if (endDate.V() > 0)
      {
        endText.C("<DTEND>");
        endText.j(endDate.a());
        endText.j("</DTEND>");
        endText.j("\r\n");
      }
      values[4] = endText.a();

      HFx imageText = new HFx();
      if (gA())
      {
        if (gs() == 0)
        {
          imageText.C("<INCTRANIMG>Y</INCTRANIMG>\r\n");
        }
        else
        {
          if (gs() == 1)
          {
            imageText.C("");
          }
        }
      }
      values[5] = imageText.a();

      if (append)
        output.j("");
      template.e(output, values, 6, !append);
      if (append)
        output.j("");
    }
    #endregion

    #region Vb()
    /// <summary>
    /// Method for preparing a 'Loan Status' type request.
    /// </summary>
    /// <returns>
    /// A return value indicating the status of the operation.
    /// </returns>
    /// <exception cref="rzo150m.Hvk">
    /// An Hvk exception is thrown if one or more required properties are not defined.
    /// </exception>
    public int Vb()
    {
      V("211");
      BV(0);
      ValidateRequired();
      int result = gV();
      return result;
    }
    #endregion

    #region VX()
    /// <summary>
    /// Method for preparing a 'Loan Statement Download' type request.
    /// </summary>
    /// <returns>
    /// A return value indicating the status of the operation.
    /// </returns>
    /// <exception cref="rzo150m.Hvk">
    /// An Hvk exception is thrown if one or more required properties are not defined.
    /// </exception>
    public int VX()
    {
      V("211");
      BV(1);
      ValidateRequired();
      int result = gV();
      return result;
    }
    #endregion

    #region Ac()
    /// <summary>
    /// Internal method used to parse the response details.
    /// </summary>
    /// <returns>
    /// A return value indicating the status of the operation.
    /// </returns>
    public override int Ac()
    {
      int status = 0;
      HFx accountTypeText = new HFx();
      HFx path;
      Hxi transaction;
      Hxi lastTransaction;
      HxE closing;
      HxE lastClosing;
      int index;
      int result;

      if (bna.dR("..")) bna.dH("..");

      if (bna.dR(".."))
      {
        BV(0);
      }
      else if (bna.dR(".."))
      {
        BV(1);
      }
      path = new HFx();

      if (gs() == 0)
      {
        if (K(bna.UA(), "200") == 0)
        {
          BI("");
        }
        else
          BI("");
        U(this.defaultCurrency, bna, "LOANSTMTRS/CURDEF", true);
        U(accountTypeText, bna, "../LOANACCTFROM/LOANACCTTYPE", true);
        U(loanAccountNumber, bna, "../LOANACCTID", true);
        U(principalBalance, bna, "../../PRINBAL/BALAMT", true);
        U(principalBalanceDate, bna, "../DTASOF", true);
        U(this.principalYearToDate, bna, "../PRINYTD", false);
        U(principalLifetime, bna, "../PRINLTD", false);
        bna.dH("../..");

        if (bna.dR("AVAILBAL"))
        {
          U(availableBalance, bna, "AVAILBAL/BALAMT", true);
          U(availableBalanceDate, bna, "../DTASOF", true);
          bna.dH("../..");
        }
        else
        {
          availableBalance.C("");
          availableBalanceDate.C("");
        }
        if (bna.dR("MKTGINFO"))
        {
          U(marketingInfo, bna, "MKTGINFO", false);
          bna.dH("..");
        }
        if (bna.dR("LOANTRANLIST"))
        {
          bna.dH("LOANTRANLIST");
          U(startDate, bna, "DTSTART", true);
          U(endDate, bna, "../DTEND", true);
          bna.dH("..");
          for (; true;)
          {
            path.C("");
            path.u(transactions.K() + 1);
            path.j("]");

            if (!bna.dR(path.a()))
            {
              break;
            }

            transaction = new Hxi();
            transactions.Add(transaction);
            lastTransaction = (Hxi)transactions.q();

            bna.dH(path.a());
            lastTransaction.u(bna, this);
            bna.dH("..");
          }
          bna.dH("..");
        }
        bna.dH("..");
      }
      else
      {
        if (gs() == 1)
        {
          if (K(bna.UA(), "200") == 0)
          {
            BI("");
          }
          else
            BI("");
          U(this.defaultCurrency, bna, "LOANSTMTENDRS/CURDEF", true);
          U(accountTypeText, bna, "../LOANACCTFROM/LOANACCTTYPE", true);
          U(loanAccountNumber, bna, "../LOANACCTID", true);
          bna.dH("..");

          for (; true;)
          {
            path.C("LOANCLOSING[");
            path.u(closings.K() + 1);
            path.j("]");

            if (!bna.dR(path.a()))
            {
              break;
            }

            closing = new HxE();
            closings.Add(closing);
            lastClosing = (HxE)closings.q();

            bna.dH(path.a());
            lastClosing.d(bna, this);
            bna.dH("..");
          }
          bna.dH("..");
        }
      }
      index = 0;

      for (; index < 9; index++)
      {
        if (accountTypeText.P(AccountTypes[index]))
        {
          accountType = index;
          break;
        }
      }
      result = status;
      return result;
    }
    #endregion

    #region sW(Hvp node)
    /// <summary>
    /// Internal method used for getting data of a given node.
    /// </summary>
    /// <returns>
    /// The requested element of the given node.
    /// </returns>
    /// <param name="node">
    /// The input node to search.
    /// </param>
    protected internal override string sW(Hvp node)
    {
      string result;
      bool skip = !node.P("MarketingInfo");

      if (!skip)
      {
        skip = !node.F();
        if (!skip)
        {
          result = q();
        }
        else
        {
          result = "";
        }
      }
      else
      {
        skip = !node.P("CorrectFITID");
        if (!skip)
        {
          skip = !node.F();
          if (!skip)
          {
            result = ((Hxi)transactions.G(node.x())).S();
          }
          else
          {
            result = "";
          }
        }
        else
        {
          skip = !node.P("CorrectAction");
          if (!skip)
          {
            skip = !node.F();
            if (!skip)
            {
              result = ((Hxi)transactions.G(node.x())).q();
            }
            else
            {
              result = "";
            }
          }
          else
          {
            result = base.sW(node);
          }
        }
      }

      return result;
    }
    #endregion

    #region k(string dataType, int index, string node, string location)
    /// <summary>
    /// Method called to make a data request.
    /// </summary>
    /// <param name="dataType">
    /// Type of data requested.
    /// </param>
    /// <param name="index">
    /// Element index of the data requested.
    /// </param>
    /// <param name="node">
    /// Current XML node.
    /// </param>
    /// <param name="location">
    /// Location of the data being queried (Footer/Normal).
    /// </param>
    public override void k(string dataType, int index, string node, string location)
    {
      bool noOwner = this.owner == null;

      if (!noOwner)
      {
        this.owner.bf(dataType, index, node);
      }
    }
    #endregion

    #region cc(int code, string message)
    /// <summary>
    /// Internal method called to report a status to the owning object.
    /// </summary>
    /// <param name="code">
    /// An input integer to use for identification.
    /// </param>
    /// <param name="message">
    /// An input string message for errors.
    /// </param>

    public override void cc(int code, string message)
    {
      bool noOwner = this.owner == null;

      if (!noOwner)
      {
        this.owner.cv(code, message);
      }
    }
    #endregion
  }
}

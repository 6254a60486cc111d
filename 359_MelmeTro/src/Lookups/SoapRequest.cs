using System;

namespace Lookups
{/**************************************************************************///* Class SOAP                                                             */
    internal class SoapRequest : IRfcSession
    {/**********************************************************************/
     /* Private constants.                                                   */
     /**********************************************************************/
    private static String DefaultEnvelopePrefix = "SOAP-ENV";
    private static String DHTTP_NAMESPACE = "http://schemas.xmlsoap.org/soap/envelope/";
    private static String DHTTPS_NAMESPACE = "http://www.w3.org/2003/05/soap-envelope";
    private static String DefaultEncodingStyle = "http://schemas.xmlsoap.org/soap/encoding/";
    private static String NoEncodingStyle = "http://www.w3.org/2003/05/soap-envelope/encoding/none";
    /**********************************************************************/
     /* Private variables.                                                   */
     /**********************************************************************/

    private int busyPhase = 0;
    private int outputMode = 2;

    private String encodingStyle = DefaultEncodingStyle;
    private String header = "";
    private String methodName = "";
    private String methodNamespace = "";
    private String soapAction = "";
    private String envelope = "";
    private int soapVersion = 0;
    private ParameterList parameters = new ParameterList();
    private String methodPrefix = "m";
    private String encodingStylePrefix = "encodingStyle";
    private String methodAttributes = FieldType.dcm;

    private XmlNavigator xmlSource = null;

    private ISoapEventSink eventSink = null;

    public SoapRequest(Object source, Object options) : base(source, options)
    {/*******************************************************************/
     /* This method initializes the SOAP object.                          */
     /*********************************************************************/
      if (source is ISoapEventSink)
      {/*First argument is the event sink, we need it.*/
        eventSink=(ISoapEventSink)source;
      }

      this.Fm(0L);
      this.xmlSource = new XmlNavigator(null, options);
      try{
        this.xmlSource.br(true);
        this.xmlSource.bA(true);
        this.SetParameterCount(0);
      }catch(RfcException){}

      this.JW(false);
    }

    /**********************************************************************/
    /* This method allows a connection to do any cleanup at close time.   */
    /**********************************************************************/
    public override void Dispose(bool disposing)
    {
      if (this.xmlSource != null)
      {
        this.xmlSource.Dispose();
      }
      base.Dispose(disposing);
    }

    public String GetEnvelope()
    {/**********************************************************************/
     /* This method returns a String containing the SOAP envelope.         */
     /**********************************************************************/
      String l= this.envelope;
      return l;
    }

    /**********************************************************************/
    /* Returns or sets the value of an option.                            */
    /**********************************************************************/
    protected internal override String GetOption(ConfigReader option)
    {
      String l;
      if (option.uy("IgnoreBadAttributePrefixes") || option.uy("IgnoreBadElementPrefixes") || option.uy("CacheContent") || option.uy("PreserveWhitespace"))
      {//One of the XML source's properties.
        l=this.xmlSource.rD(option);
      }else if(option.uy("MethodNamespacePrefix"))
      {
        if (option.uc())
        {
          l=this.methodPrefix;
        }else
        {
          this.methodPrefix=option.uk();
          l=FieldType.dcm;
        }
      }else if(option.uy("EncodingStyleNamespacePrefix"))
      {
        if (option.uc())
        {
          l=this.encodingStylePrefix;
        }else
        {
          this.encodingStylePrefix=option.uk();
          l=FieldType.dcm;
        }
      }else if(option.uy("XSubTree") && option.uc())
      {
        l=this.GetXmlSubTree();
      }else if(option.uy("RequestPacket") && option.uc())
      {
        l=this.GetEnvelope();
      }else if(option.uy("MethodAttributes"))
      {
        if (option.uc())
        {
          l=this.methodAttributes;
        }else
        {
          this.methodAttributes=option.uk();
          l=FieldType.dcm;
        }
      }else
      {
        l=base.GetOption(option);
      }
      return l;
    }

    public void BuildRequest()
    {/**********************************************************************/
     /* This method builds the request envelope.                           */
     /**********************************************************************/
      this.RunPhase(3);
    }

    public void Send()
    {/********************************************************************/
     /* This method sends the request and waits for the reply.           */
     /********************************************************************/
      this.RunPhase(2);
    }

    public void Invoke()
    {/********************************************************************/
     /* This method processes the request that has been set and parses   */
     /* the reply from the server.                                       */
     /********************************************************************/
      this.RunPhase(1);
    }

    public void AddParameter(String name, String value)
    {/**********************************************************************/
     /* This method adds a new parameter to the cache. All parameters are  */
     /* sent in the order they were added to the cache.                    */
     /**********************************************************************/
      this.parameters.Add(new RfcNamedValue(name, value));
    }

    /**********************************************************************/
    /* This method sets the SOAP action.                                  */
    /**********************************************************************/
    public void SetSoapAction(String action)
    {
      this.soapAction = action != null ? action : FieldType.dcm;
    }

    public String GetMethodName()
    {/********************************************************************/
     /* This method returns the method which was set by SetMethodName.   */
     /********************************************************************/
      String l = this.methodName;
      return l;
    }

    public void SetMethodName(String name)
    {/********************************************************************/
     /* This method sets the method which should be called.              */
     /********************************************************************/
      this.methodName = name != null ? name : FieldType.dcm;
      if (this.methodNamespace.Length > 0 || this.methodName.Length > 0)
      {//after setting URI or method we need to construct the SOAP action.
        this.soapAction = this.methodNamespace + "#" + this.methodName;
      }
    }

    public void SetMethodNamespace(String uri)
    {/**********************************************************************/
     /* This method sets the SOAP method namespace.                        */
     /**********************************************************************/
      this.methodNamespace = uri != null ? uri : FieldType.dcm;
      if (this.methodNamespace.Length>0 || this.methodName.Length>0)
      {//after setting URI or method we need to construct the SOAP action.
        this.soapAction = this.methodNamespace + "#" + this.methodName;
      }
    }

    public int GetSoapVersion()
    {/*********************************************************************/
     /* This method returns the SOAP version (0 = 1.1, 1 = 1.2).          */
     /*********************************************************************/
      int l=soapVersion;
      return l;
    }

    public String GetXmlSubTree()
    {/**********************************************************************/
     /* This method returns the XML source's current subtree.              */
     /**********************************************************************/
      String l=this.xmlSource.bF();
      return l;
    }

    public ParameterList GetResponseParameters()
    {/*********************************************************************/
     /* This method returns the properties container of the XML source.   */
     /*********************************************************************/
      ParameterList l=this.xmlSource.br();
      return l;
    }

    public ParameterList GetParameters()
    {/*********************************************************************/
     /* This method returns the parameter container.                      */
     /*********************************************************************/
      ParameterList l=this.parameters;
      return l;
    }

    public int GetParameterCount()
    {
      int l = this.parameters.Jc();
      return l;
    }

    private void SetParameterCount(int count)
    {/********************************************************************/
     /* This method sets the number of cached parameters.                */
     /********************************************************************/
      if (count<0)throw new RfcException(202,"SOAPParamCount must be greater than or equal to 0.");
      this.parameters.Ju(count);
    }

    public String GetEnvelopeString()
    {/**********************************************************************/
     /* This method returns the reply packet, or else the request packet,  */
     /* as a String.                                                       */
     /**********************************************************************/
      byte[] e = this.FI();
      String l;
      l = AbapStrings.bD(e.Length != 0 ? e : base.Fh());
      return l;
    }

    public void SetOutputMode(int mode)
    {/*Indicates how the parameters should be treated*/
      this.outputMode = mode;
    }

    public int GetResultCount()
    {/********************************************************************/
     /* This method returns the number of columns retrieved.             */
     /********************************************************************/
      int l = this.xmlSource.bA().Jc();
      return l;
    }

    public String GetElementName()
    {/**********************************************************************/
     /* This method returns the name of the current element.               */
     /**********************************************************************/
      String l;
        l=this.xmlSource.bb();
      return l;
    }

    public Boolean HasPath(String path)
    {/********************************************************************/
     /* This method returns true if the element is valid in the Xpath    */
     /* source.                                                          */
     /********************************************************************/
      Boolean l=this.xmlSource.bu(path);
      return l;
    }

    public void SelectPath(String path)
    {
      this.xmlSource.by(path);
    }

    public String GetContent()
    {/********************************************************************/
     /* This method returns the reply from the server to the call,       */
     /* depending on the reply mode.                                     */
     /********************************************************************/
      String l="";
      switch (this.outputMode)
      {
        case 0:
          {//XML
            l = EscapeXml(this.xmlSource.bN(), false);
            break;
          }
        case 1:
          {//CDATA
            l=this.xmlSource.bN();
            break;
          }
        case 2:
          {//SOAP
            l = this.GetElementXml();
            break;
          }
      }

      return l;
    }

    public String GetElementXml()
    {/********************************************************************/
     /* This method returns the current element with its text content.   */
     /********************************************************************/
      String l;

        if (this.xmlSource.bN().Length > 0)
        {
          l =   "<"+this.xmlSource.bb()+">" +
                this.xmlSource.bN() +
                "</"+this.xmlSource.bb()+">";
        }else
        {
          l = "<"+ this.xmlSource.bb()+"/>";
        }
      return l;
    }

    /**********************************************************************/
     /* This method returns the SOAP envelope namespace.                   */
     /**********************************************************************/
    public String GetEnvelopeNamespace()
    {
      String l;
      if(this.GetSoapVersion()==1)//SOAP 1.2
      {
        l=SoapRequest.DHTTPS_NAMESPACE;
      }else //SOAP 1.1
      {
        l=SoapRequest.DHTTP_NAMESPACE;
      }
      return(l);
    }

    /**********************************************************************/
     /* This method returns the SOAP send message Content-Type header.     */
     /**********************************************************************/
    public String GetContentType()
    {
      String l;
      if (this.GetSoapVersion() == 1)//SOAP 1.2
      {
        l = "application/soap+xml; action=\"" + this.soapAction + "\";charset=UTF-8";
      }else//SOAP 1.1
      {
        l = "text/xml;charset=UTF-8";
      }
      return (l);
    }

    public void RunPhase(int phase)
    {
      this.ExecutePhase(phase);
    }

    private static String EscapeXml(String text, bool escapeQuotes)
    {/********************************************************************/
     /* This method escapes the XML markup characters in text.           */
     /********************************************************************/
      TextBuffer buffer = new TextBuffer();
      for (int i = 0; i < text.Length; i++)
      {
        char c = text[i];
        switch (c)
        {
          case '<':
            buffer.bF("&lt;");
            break;
          case '>':
            buffer.bF("&gt;");
            break;
          case '&':
            buffer.bF("&amp;");
            break;
          case '"':
            if (escapeQuotes)
            {
              buffer.bF("&quot;");
            }else
            {
              buffer.bF(c);
            }
            break;
          default:
            buffer.bF(c);
            break;
        }
      }
      return buffer.bh();
    }

    private void ExecutePhase(int phase)
    {
      if (phase==0)
      {
        this.rE();
        return;
      }

      lock(dcz)
      {
        if (this.busyPhase!=0)
        {
          throw new RfcException(168,"Busy performing current operation.");
        }//endif
        base.JE();
        this.busyPhase=phase;
      }//synchronized

      try
      {
        try
        {
          switch (phase)
          {
            case 1:
              {//SOAPCALL
                this.BuildEnvelope();//Add parameters to request
                this.FW(2);//now process request
                this.ParseFault();//Process response
                break;
              }
            case 2:
              {//SOAPCALLWAIT
                this.FF(FieldType.dck);
                this.xmlSource.uG();
                this.SetParameterCount(0);
                this.FW(4);
                break;
              }
            case 3:
              {//BEGINSOAP
                this.BuildEnvelope();
                break;
              }
            case 4:
              {//SOAPCALLNOW
                this.FW(2);//now process request
                this.FF(FieldType.dck);
                break;
              }
            case 5:
              {//PROCESSSOAP
                this.ParseFault();
                break;
              }
          }
        }catch(RfcException error)
        {
          this.FF(FieldType.dck);

          if (base.FW().IndexOf("xml") > -1)
          {
            this.ParseFault();
          }//if

          this.rh(error);
        }
      }
      finally
      {
        lock(dcz)
        {
          this.busyPhase=0;
          if (dcw != null )
          {
            if (dcw.uX() == 201)
            {//we should abort
              ((SoapTransportBase)this).Ft();
            }

            ((FieldType)this).Jt();
          }
        }
      }//finally

    }

    protected internal override void WriteHttpHeaders(TextBuffer headers)
    {/****************************************************************/
     /* This method adds to the connection's headers.                */
     /***************************************************************/
      if (this.GetSoapVersion()==0)
      {
        //SOAP version 1.1 sends the action as a header
        headers.bF("SOAPAction: "+this.soapAction+"\r\n");
      }
    }

    private String GetEnvelopePrefix()
    {
	    /*
	     * We need to know the prefix to use for the SOAP ENV namespace.
	     */
      String ns=GetEnvelopeNamespace();
      String l=DefaultEnvelopePrefix;
      for(int i=0;i<this.GetResponseParameters().Jc();i++)
      {
        SoapHeaderEntry entry = (SoapHeaderEntry)this.GetResponseParameters().Js(i);
        if (AbapStrings.rW(ns, entry.uE()))
        {//Found the envelope prefix.
          l = entry.um();
          break;
        }//eif found namespace

      }//efor

      return l;
    }

   protected internal void BuildEnvelope()
   {
     String prefix, envelopeNamespace;
     TextBuffer buffer;
     int i;
     SoapHeaderEntry entry;
     RfcNamedValue parameter;
     String paramName;
     String paramValue;
     String paramAttributes;

     //check to see if base attributes have been set up
     if (this.methodName.Length == 0)
     {
       throw new RfcException(171, "No method name. Please specify a valid MethodName." );
     }

     if (this.methodNamespace.Length == 0)
     {
       throw new RfcException(172, "No method URI. Please specify a valid MethodURI." );
     }

     //set the Content-Type header as the SOAP/HTTP binding requires it.
     this.Fu(this.GetContentType());

      /********************************************************************/
      /*
      * SOAP 1.1
      * <SOAP-ENV:Envelope xmlns:SOAP-ENV=
      *   "http://schemas.xmlsoap.org/soap/envelope/">
      *   <SOAP-ENV:Body>
      *     <ns1:method xmlns:ns1="URI">
      *       <parm1 [attrs]>value1</parm1>
      *       <parm2 [attrs]>value2</parm2>
      *       ...
      *     </ns1:method>
      *   </SOAP-ENV:Body>
      * </SOAP-ENV:Envelope>
      *
      *
      * SOAP 1.2
      * <env:Envelope xmlns:env="http://www.w3.org/2003/05/soap-envelope">    
      *   - <env:Body>    
      *     + <n:alertcontrol xmlns:n="http://example.org/alertcontrol">    
      *       + <n:priority>1</n:priority>    
      *       + <n:expires>2001-06-22T14:00:00-05:00</n:expires>    
      *       </n:alertcontrol>
      *    </env:Body>
      * </env:Envelope>
      *
      */
     prefix = this.GetEnvelopePrefix();
     envelopeNamespace = GetEnvelopeNamespace();//envelope
     buffer = new TextBuffer();
     buffer.bF("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
     buffer.bF("<" + prefix + ":Envelope xmlns:" + prefix + "=\"" + envelopeNamespace + "\"");

     if (this.encodingStyle.Length > 0)
     {
       buffer.bF(" " + prefix + ":" + this.encodingStylePrefix + "=\"" + this.encodingStyle + "\"");
     }
     /*
      * put any namespace definitions for the parameters here
      * that are not equal to the SOAP env.
      */
     for (i = 0; i < this.xmlSource.bJ(); i++)
     {
       entry = this.xmlSource.bD(i);
       if (!entry.uE(envelopeNamespace))
       {
         buffer.bF(" xmlns:" + entry.um() + "=\"" + entry.uE() + "\"");
       }//eif defines namespace
     }//efor

     buffer.bF(">");
     //Check if we have a header
     if (this.header.Length > 0)
     {
       buffer.bF("<" + prefix + ":Header>" +	this.header + "</"+prefix+":Header>");
     }

     //Start body.
     buffer.bF("<" + prefix + ":Body><");

     //Get the method element attributes.
     if (this.methodPrefix.Length > 0)
     {
       buffer.bF(this.methodPrefix + ":");
     }
     buffer.bF(this.methodName);

	    if (this.methodNamespace.Length > 0)
       {
         buffer.bF("");
         if (this.methodPrefix.Length > 0)
         {
           buffer.bF(":" + this.methodPrefix);
         }
         buffer.bF("=\"" + this.methodNamespace + "\"");
       }

       if (this.methodAttributes != null && this.methodAttributes.Length > 0)
       {
         if (!this.methodAttributes.StartsWith(" "))
         {
           buffer.bF(" ");
         }
         buffer.bF(this.methodAttributes);
       }
       buffer.bF(">");

     /*
      * add parameters to doc, these are only valid 
      * to the method (Body).
      */
     for (i = 0; i < this.parameters.Jc(); i++)
     {
       parameter = (RfcNamedValue)this.parameters.JN(i);
       if (parameter == null)
         continue;

       paramName = parameter.uQ();
       if (paramName == null)
       {
         paramName = "";
       }//eif name not provided

       paramValue = parameter.ut();
       if (paramValue == null)
       {
         paramValue = "";
       }else if(this.outputMode == 0)//XML mode
       {
         paramValue = EscapeXml(paramValue, false);
       }//else

       paramAttributes = parameter.uk();
       if (paramAttributes == null)
       {
         paramAttributes = "";
       }else if (paramAttributes.Length>0)
       {
         if(this.outputMode==1)//CDATA mode
         {
           paramAttributes = EscapeXml(paramAttributes, true);
         }
         paramAttributes = " " + paramAttributes;
       }//else no attributes
       buffer.bF("<" + paramName + paramAttributes + ">" + paramValue);
       buffer.bF("</" + paramName + ">");
     }//efor all params in cache

	    //close method element
      if (this.methodPrefix.Length > 0)
      {
        buffer.bF("</" + this.methodPrefix + ":");
      }else
      {
        buffer.bF("</");
      }
      //close method and body
      buffer.bF(this.methodName + "></" + prefix + ":Body>");

	    //close envelope
	    buffer.bF("</" + prefix + ":Envelope>");
      this.envelope = buffer.bh();

      /*********************************************************************/
      /*Write request packet                                               */
      /*********************************************************************/
      this.FF(AbapStrings.br(this.envelope));
    }

    /**********************************************************************/
    /* This method loads the envelope into the XML source for parsing.    */
    /**********************************************************************/
    protected internal void LoadEnvelope()
    {
      xmlSource.AI(GetEnvelopeString(), false);
    }

    /**********************************************************************/
    /* This method checks the reply for a fault and reads the response   */
    /* elements into the parameter cache.                                 */
    /**********************************************************************/
    protected internal void ParseFault()
    {
      this.LoadEnvelope();//set reply packet so that the XML source looks at it
      int elementCount;

      if (xmlSource.bu("/Envelope/Body/Fault"))
      {//then we encountered a SOAP error
        xmlSource.by("/Envelope/Body/Fault");
        throw new RfcException(173, "SOAP Fault. See the FaultCode or FaultString property for details.");
      }//SOAP Error

      this.SetParameterCount(0);

	    //Get the response from the server and begin parsing
      xmlSource.by("/Envelope/Body/[1]");

      elementCount = xmlSource.bA().Jc();

      for (int i = 1; i <= elementCount; i++)
      {//for each element we create a named value.
        xmlSource.by("/Envelope/Body/[1]/[" + i + "]");
        TextBuffer attributes = new TextBuffer();
        bool first = true;

        for (int l = 0; l < xmlSource.efr.Jc(); l++)
        {
          FaultDetail attribute = (FaultDetail)xmlSource.efr.JN(l);

          if (!first)
          {
            attributes.bF(' ');
          }//endif

          attributes.bF(attribute.uE()).bF("=\"").bF(attribute.uv()).bF("\"");
          first = false;
        }//efor

        parameters.Add(new RfcNamedValue(xmlSource.bb(), xmlSource.bN(), attributes.bh()));
      }//efor
    }

    public String GetFaultCode()
    {
      String code = "";
      if (this.GetSoapVersion()==1)//SOAP 1.2
      {
        if (xmlSource.bu("/Envelope/Body/Fault/Code/Value"))
        {
          xmlSource.by("/Envelope/Body/Fault/Code/Value");
          code = xmlSource.bN();
          //check for subcode
          if (xmlSource.bu("../Subcode/Value"))
          {//subvalue
            xmlSource.by("../Subcode/Value");
            code = code + " " + xmlSource.bN();
          }//eif subcode
        }//eif
      }else //SOAP 1.1
      {
        if (xmlSource.bu("/Envelope/Body/Fault/faultcode"))
        { //faultcode present 
          xmlSource.by("/Envelope/Body/Fault/faultcode");
          code = xmlSource.bN();
        }
      }
      return code;
    }

    public String GetFaultString()
    {/***********************************************************************/
     /* This method returns the fault reason.                               */
     /***********************************************************************/
      String text;
      if (this.GetSoapVersion()==1)//SOAP 1.2
      {
        if (xmlSource.bu("/Envelope/Body/Fault/Reason/Text"))
        {//Reason text present
          xmlSource.by("/Envelope/Body/Fault/Reason/Text");
          text= xmlSource.bN();
        }else
        {
          text="";
        }
      }else //SOAP 1.1
      {
        if (xmlSource.bu(""))
        {//Reason text present
          xmlSource.by("");
          text = xmlSource.bN();
        }else
        {
          text="";
        }
      }
      return text;
    }

    /**********************************************************************/
    /* Event methods are defined below.                                   */
    /**********************************************************************/
    public override void ForwardStatus(int code, String message)
    {/*This method forwards the status to the event sink.*/
      if (this.eventSink != null)
      {
        this.eventSink.rJ(code, message);
      }//endif
    }

    public override void ForwardOpen(String name, int code, String text, String extra)
    {
      if (this.eventSink != null)
      {
        this.eventSink.Dc(name, code, text);
      }//endif
    }

    public override void ForwardBooleans(String name, Boolean[] flags)
    {
      if (this.eventSink != null)
      {
        this.eventSink.rb(name, flags);
      }//endif
    }

    public override void ForwardNumberText(int code, String text)
    {
      base.ForwardNumberText(code, text);

      if (this.eventSink != null)
      {
        this.eventSink.rF(code, text);
      }//endif
    }

    public override void ForwardPair(String name, String value)
    {
      if (this.eventSink != null)
      {
        this.eventSink.ru(name, value);
      }//endif
    }

    public override void ForwardFullRecord(String first, String second, String third, String fourth, String fifth, Boolean flag)
    {
      if (this.eventSink != null)
      {
        this.eventSink.F(first, second, third, fourth, fifth, flag);
      }//endif
    }

    public override void ForwardCount(int direction)
    {
      if (direction == 1)
      {
        if (this.eventSink != null)
        {
          this.eventSink.br(direction);
        }
      }
    }

    public override void ForwardBinary(int direction, long position, byte[] data)
    {
      if (direction == 1)
      {
        if (this.eventSink != null)
        {
          this.eventSink.Dt(direction, position, doj[direction].Jk(position));
        }
      }
    }

    public override void ForwardEnd(int direction)
    {
      if (direction == 1)
      {
        if (this.eventSink != null)
        {
          this.eventSink.bJ(direction);
        }
      }
    }

    public override void ForwardRecord(int code, String text)
    {
      if (this.eventSink != null)
      {
        this.eventSink.ry(code, text);
      }//endif
    }
    /**********************************************************************/
    /* Event methods end.                                                 */
    /**********************************************************************/
  }//***SOAP CLASS
}

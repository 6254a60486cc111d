/*
 * Defines the result record IIv and IIK, the abstract base of the XML response handlers. IIK
 * drives a DFC parser that calls F on each start tag and O on each end tag. Subclasses supply bm,
 * bz and OX to track their position and consume element text. Parse errors are collected in G and
 * raised from Y after parsing, and finished results go to the listener through rC.
 */
namespace rms220i {
    using System;

    /// <summary>
    /// Holds one request outcome: a is the success flag, p and x are the error code and message,
    /// and T holds any details.
    /// </summary>
    internal sealed class IIv {

        public IIv ( ){
              this.a=true;
        }
          public IIv ( string  details ){
              this.a=true;
              this.T=details;
        }

        /// <summary>
        /// The three-argument form is the only constructor that marks a failure; the other two set
        /// a to true.
        /// </summary>
        public IIv( string errorCode, string errorMessage,string details){
            this.a=false;
            this.p=errorCode;
            this.x=errorMessage;
            this.T=details;
        }
        public string p="";
        public string x="";
        public string T="";
        public bool a=false;

    }


    internal abstract class IIK : ID {
    


        protected internal DFC ciw;

        /// <summary>
        /// Each factory returns a different handler subclass bound to the listener. In these files
        /// the batch operations use a, the create operation uses P, and the list and campaign
        /// removals use B.
        /// </summary>
        public static IIK L(ItN  listener) {
          IIK handler=new IIL(listener);
      return handler;
        }
    
    public static IIK d(ItN  listener) {
          IIK handler=new IDH(listener);
      return handler;
      }

    public static IIK B(ItN  listener ) {
          IIK handler=new IIz(listener);
        return handler;
      }

    public static IIK w(ItN  listener) {
          IIK handler=new IDt(listener);
      return handler;
      }

      public static IIK N(ItN  listener ) {
          IIK handler=new IDI(listener);
        return handler;
      }
      public static IIK i(ItN  listener ) {
          IIK handler=new IDA(listener);
        return handler;
      }
        public static IIK E(ItN  listener) {
          IIK handler=new IDN(listener);
      return handler;
      }
        public static IIK P(ItN  listener) {
          IIK handler=new IDg(listener);
      return handler;
      }

      public static IIK V(ItN  listener) {
          IIK handler=new IDw(listener);
      return handler;
      }

      public static IIK a(ItN  listener) {
          IIK handler=new IDY(listener);
      return handler;
      }

      public static IIK f(ItN  listener) {
          IIK handler=new IDC(listener);
      return handler;
      }
      public static IIK M(ItN  listener) {
          IIK handler=new IDj(listener);
      return handler;
      }
      public static IIK j(ItN  listener){
          IIK handler=new IDM(listener);
          return handler;
      }


      public static string civ="entityset";


        /// <summary>
        /// Errors caught in F or O are not thrown there but stored in G, so they surface here as
        /// one DY once ciw.GQ returns.
        /// </summary>
        public virtual void Y(string xml ){
             this.ciw.GQ(xml);

              if(!AC.OJ(this.G)){

                throw new DY("",this.G);
              }

        }
              
          /// <summary>
          /// Character data is collected in cix until the next end tag, where O passes it to OX and
          /// clears it.
          /// </summary>
          public void Js(string text){
             this.cix.kC(text);
          }

          public void JO(string text){

          }

              public virtual void O(string namespaceUri, string elementName, string rawName,
              bool isEmpty) {

          try {


                 // OX receives the value on top of elementStack, C (the name from the most recent
                 // start tag) and the text gathered since the last reset; the top entry is then
                 // popped.
                 this.OX((int) this.elementStack.V(),this.C,this.cix.ToString());
                 this.elementStack.o();

              
                  } catch (DY e) {
          
                      // Only the first error is kept: G is written only while it is still empty.
                      if(AC.OJ(this.G)){
                        this.G=AC.kL("The XML could not be parsed: {0}",AC.Fr(e));
                      }
              }
            // The text buffer is cleared after every end tag, so text from one element is not
            // carried into the next.
            this.cix.V(0);


            }


        public virtual void F(string namespaceUri, string elementName, string rawName, bool isEmpty) {

               try {

          // C holds the local name, with any prefix removed by rr.
          this.C = rr(elementName);

                     // bm maps the parent's stack value (0 when the stack is empty, at the root)
                     // and the element name to the value for this element; bz is told about it
                     // before it is pushed.
                     int k=this.bm((this.elementStack.H()==0)?0: (int)this.elementStack.V(),this.C);
                    this.bz(k,this.C);
                    
                     this.elementStack.S(k);

                } catch (DY e) {
                    if(AC.OJ(this.G)){
                        this.G=AC.kL("The XML could not be parsed: {0}",AC.Fr(e));
                    }
                }

          }

  
         public void JF(string text){

            }

             public void JW(int code,string text){

            }
    
     public void JJ(string name,string[] values){

            }

    
    public void Jy(string text){

            }

  
     public void Jh(string text){

            }

       public void Jb(string text){

            }
        public void Js(string name, string value){

            }

          public void JO(string name, string value){

            }

          
          /// <summary>
          /// Delivers a finished result to the listener's IG; nothing happens when no listener was
          /// given.
          /// </summary>
          protected internal void rC(object result) {
           if ( listener != null){
                    listener.IG(result);
          }
          }

          /// <summary>
          /// Returns the text after the first colon through MCp.Y, or the name unchanged when it
          /// has no colon.
          /// </summary>
          protected internal static string rr(string name) {

              int index = name.IndexOf(':');
              return  index > -1 ? ( MCp.Y(name, index + 1) ) : name;
          }

          /// <summary>
          /// Returns the prefix-stripped value of the first ciw attribute whose name AC.tx matches
          /// to type, or an empty string when there is none.
          /// </summary>
          protected internal string V() {
              string result = "";
              int count = ciw.Y();

              for(int i = 0; i < count; i++) {

                  if(AC.tx(this.ciw.a(i),"type"))  {
                      result= rr(ciw.x(i));
                      break;
                  }
              }
              return result;
          }

        /// <summary>
        /// The handler registers itself with the parser and sets its options here, so each subclass
        /// is ready to parse as soon as it is constructed.
        /// </summary>
        protected internal IIK(ItN listener) {

              this.listener=listener;

              this.ciw=new DFC();
              this.ciw.B(this);
              this.ciw.d(false);
              this.ciw.H(false);

              this.ciw.Gd("CacheContent=false");
              this.ciw.Gd("CheckPendingException=false");
              this.ciw.Gd("PreserveWhitespace=true");
              this.elementStack = new MCt();
          this.cix=new MCx();
          this.C="";
          this.G="";
             }

      /// <summary>
      /// Local name from the latest start tag.
      /// </summary>
      protected internal string C;

      private readonly ItN listener;

      /// <summary>
      /// Stack of the values returned by bm, one per open element.
      /// </summary>
      private readonly MCt elementStack;

      protected internal readonly MCx cix;

      /// <summary>
      /// First parse error message; empty while no error has occurred.
      /// </summary>
      protected internal string G;


    /// <summary>
    /// Subclasses decide how the stack values are computed and what is done with each element's
    /// text.
    /// </summary>
    protected internal abstract int bm(int depth, string name);
    protected internal abstract void OX(int depth, string name,string text);
    protected internal abstract void bz(int depth, string name);


    }
}

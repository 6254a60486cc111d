/*
 * Reads an xml response into a tree of dFg nodes. j registers this object with parser and parses
 * the xml. S adds a node for each element below rootPath/nodeName, as a top-level object or nested
 * under its parent by AddToHierarchy, and GR writes the text into the node at the current path.
 * Each node keeps the element name, the refName attribute, all attributes in x, the inherited j
 * check in g, and its path below the entity passed through nC.o. y returns the top-level list, and
 * an ErrorDesc under /RestResponse/Error is thrown after parsing.
 */
using System;

namespace rno150O {
    internal class dFm : dFd, dFY {
         private did parser = new did();

         string rootPath = "", nodeName = "", currentElement = "", currentPath = "", text = "";
         RC<dFg> objects = new RC<dFg>();
         Exception error = null;

         public dFm(EQ config) {bbt = config;}

         public void j(string path, string name, string xml) {
             rootPath = path;
             nodeName = name;

            parser.w(this);
            parser.A(false);
            parser.t(true);
            parser.AA(xml);

            if(error != null) {
               if(error is EX) {
                   throw (EX)error;
               }
               throw new EX("xml", nC.HC(error));
            }
         }
        /// <summary>
        /// The node text is set on every chunk rather than at element end, so a value split across
        /// calls still ends up whole; text is cleared in I.
        /// </summary>
        public void GR(byte[] b) {
            try {
                if(error == null) {
                    if(text != null) {
                        text = text + nC.lt(b, "utf-8");
                        if(objects.m() > 0) {
                            SetText(objects, rootPath + "/" + nodeName, text);
                        }
                    }
                }
            } catch(Exception e) {
                error = e;
            }
        }

        //These didn't need overridden
        public void Gl(string s) {}
        public void Gp(string t) {}
        public void GV(int i, string s) {}
        public void Ga(string h, string[] values) {}
        public void GD(string n) {}
        public void Gz(string s) {}
        public void EN(string e) {}
        public void GX(string s, string v) {}
        public void Gq(string t, string e) {}
        public void S(string uri, string localName, string elementName, bool isEmpty) {
            this.currentPath = this.currentPath + "/" + StripPrefix(elementName);
            string _refName = this.parser.s("refName");
            currentElement = elementName;
            // Only descendants of the entity element become nodes; the entity element itself and
            // anything outside it are skipped.
            if(this.currentPath.StartsWith(rootPath + "/" + this.nodeName + "/")) {
                dFg _object = new dFg(currentElement, "", _refName);
                _object.g = j(currentElement);
                int _s = (rootPath + "/" + this.nodeName + "/").Length;
                _object.I = nC.o(mO.m(this.currentPath, _s), "/", "_");

                for(int i = 0; i < this.parser.j(); i++) {
                    dFg _attr = new dFg();
                    _attr.j = this.parser.h(i);
                    _attr.n = this.parser.v(i);
                    _object.x.Add(_attr);
                }
                if(this.currentPath.Equals(rootPath + "/" + this.nodeName + "/" + currentElement)) {
                    this.objects.Add(_object);
                } else {
                    this.AddToHierarchy(this.objects, rootPath + "/" + this.nodeName, _object);
                }
            }
        }

        public void I(string uri, string localName, string elementName, bool isEmpty) {
            // The guard keeps an empty path or one without a slash from being cut.
            if(this.currentPath.Length > 0 && this.currentPath.LastIndexOf("/") > -1) {
                this.currentPath = mO.i(this.currentPath, 0, this.currentPath.LastIndexOf("/"));
            }
            if(this.currentPath.Equals("/RestResponse/Error") && elementName.Equals("ErrorDesc")) {
                error = new EX("500", text);
            }
            text = "";
        }
        /// <summary>
        /// Follows the entry returned by A() at each level. When currentPath's last slash falls
        /// where a sibling of that branch would end, obj joins this level. When currentPath lies
        /// under the branch, it recurses into the branch's children; otherwise obj is added at this
        /// level.
        /// </summary>
        private void AddToHierarchy(RC<dFg> aHierarchy, string ll, dFg obj) {
            if(aHierarchy.m() > 0) {
                dFg _branch = aHierarchy.A();
                if(this.currentPath.LastIndexOf("/") == (ll + "/" + _branch.j).LastIndexOf("/")) {
                    aHierarchy.Add(obj);
                }
                else if(this.currentPath.StartsWith(ll + "/" + _branch.j)) {
                    this.AddToHierarchy(_branch.a, ll + "/" + _branch.j, obj);
                } else {
                    aHierarchy.Add(obj);
                }
            } else {
                aHierarchy.Add(obj);
            }
        }
        /// <summary>
        /// Descends through A() at each level, extending the path, until it equals currentPath,
        /// then sets that node's text. It relies on the current element's node being the latest one
        /// added at each level.
        /// </summary>
        private void SetText(RC<dFg> aHierarchy, string ll, string fv) {
            dFg _branch = aHierarchy.A();
            ll = ll + "/" + _branch.j;
            if(this.currentPath.Equals(ll)) {
                _branch.n = fv;
            } else {
                SetText(_branch.a, ll, fv);
            }
        }
        private string StripPrefix(string _k) {
            string _o;
            if(_k.IndexOf(":") != -1) {
                _o = mO.m(_k, _k.IndexOf(":") + 1);
            } else {
                _o = _k;
            }
            return _o;
        }
        public RC<dFg> y() {
            return this.objects;
        }
    }
}

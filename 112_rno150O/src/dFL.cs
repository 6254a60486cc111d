using System;

namespace rno150O {
    internal class dFL : dFd, dFY {
        /// <summary>
        /// s is the parser that d registers this handler with; S reads the open element's
        /// attributes from it through s.s, s.j, s.h and s.v.
        /// </summary>
        internal did s = new did();
        Rn fields = new Rn();
        RC<dFg> aggregateLines = new RC<dFg>();
        Rn lineItems = new Rn();
        string text = "", rootPath = "", entityName = "", currentPath = "", aggregateName = "", refName = "", pushOnAggregate = "", lineKeyValue = "", lineKey = "", collectionIdName = "LineId";
        Exception error = null;
        /// <summary>
        /// A limit of -1 means no row limit. rowCount counts records, or starts at the page value
        /// when one is given. nextStart is the start position reported for the next page. depth
        /// counts open elements, and aggregateDepth is the depth at which the current aggregate
        /// began.
        /// </summary>
        int limit = -1, rowCount = 0, nextStart = 1, depth = 0, aggregateDepth = 0, aggregateLevel = 0, chunkSize = 500, totalCount = 0, maxResults = 0;
        bool recordComplete = false, inAggregate = false, rowsPushed = false, hideLineTotals = false;
        public dFL(EQ config) {
            bbt = config;
            // The limit == -1 test always holds here because limit starts at -1, so any limit
            // setting replaces it; a value below 1 still acts as no limit in the later checks.
            if(!nC.us(bbt.Mc("limit")) && limit == -1) {
                limit = nC.uu(bbt.Mc("limit"));
            }
            if(!nC.us(bbt.Mc("chunksize"))) {
                chunkSize = nC.uu(bbt.Mc("chunksize"));
            }
            if(!nC.us(bbt.Mc("page"))) {
                // chunksize is read first so that a custom chunk size counts here. If nC.uu yields
                // 1 for page and the chunk size is the default 500, nextStart becomes 501 and
                // rowCount starts at 1.
                nextStart = nC.uu(bbt.Mc("page")) + chunkSize;
                this.rowCount = nC.uu(bbt.Mc("page"));
            }
            if(!nC.us(bbt.Mc("hidelinetotals"))) {
                hideLineTotals = nC.e(bbt.Mc("hidelinetotals"), false);
            }
            // This replaces the "LineId" default with whatever the config holds, when the
            // setting is present.
            if(!nC.us(bbt.Mc("collectionidname"))) {
                collectionIdName = bbt.Mc("collectionidname");
            }
        }
        /// <summary>
        /// Parses an xml response and pushes the records found under the given path and node name.
        /// </summary>
        /// <param name="xml">The response to parse.</param>
        public void d(string path, string nodeName, string xml) {
            rootPath = path;
            this.entityName = nodeName;
            s.w(this);
            s.A(false);
            s.t(false);
            s.AA(xml);
            // A record is only marked complete by its end tag and is normally pushed when the next
            // record starts, so the final record is pushed here after parsing.
            if(recordComplete) {
                PushRecord();
            }
            // The event methods store errors instead of throwing. An EX is rethrown as it is, and
            // anything else is wrapped in an EX tagged xml.
            if(error != null) {
                if(error is EX) {
                    throw (EX)error;
                }
                throw new EX("xml", nC.HC(error));
            }
            // When a full page came back (maxResults equals chunkSize) but no row was pushed, for
            // instance because every line was hidden, a row holding only nextpageoverride is
            // emitted so the next start is still reported. It is skipped once the limit is
            // reached.
            if(!rowsPushed && !(this.rowCount >= limit && limit >= 1) && maxResults == chunkSize) {
                bbt.MH("nextpageoverride", nextStart + "");
                bbt.GJ();
            }
        }

        /// <summary>
        /// Appends decoded text until the element ends. Once error is set, further data is ignored,
        /// and a decoding failure clears text and records the error.
        /// </summary>
        public void GR(byte[] b) {
            try {
                if(error == null) {
                    if(text != null) {
                        text = text + nC.lt(b, "utf-8");
                    }
                }
            } catch(Exception e) {
                text = "";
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
            // Each start appends the element name, stripped of any prefix, to currentPath and
            // takes the name attribute as refName, which later values ending in Ref carry as their
            // _Name.
            currentPath = currentPath + "/" + StripPrefix(elementName);
            text = "";
            refName = this.s.s("name");

            // The start of a new record element pushes the previous record if its end tag marked
            // it complete.
            if(this.currentPath.Equals(this.rootPath + "/" + this.entityName)) {
                if(recordComplete) {
                    PushRecord();
                    recordComplete = false;
                }
            }
            depth++;
            // startPosition plus chunkSize gives nextStart; for example, a start of 501 with a
            // chunk of 500 gives 1001. maxResults is later compared with chunkSize to tell whether
            // another page exists.
            if(elementName.Equals("QueryResponse")) {
                try {
                    for(int i = 0; i < this.s.j(); i++) {
                        if(this.s.h(i).Equals("startPosition")) {
                            nextStart = nC.uu(this.s.v(i)) + chunkSize;
                        } else if(this.s.h(i).Equals("totalCount")) {
                            totalCount = nC.uu(this.s.v(i));
                        } else if(this.s.h(i).Equals("maxResults")) {
                            maxResults = nC.uu(this.s.v(i));
                        }
                    }
                } catch(Exception e) {
                    error = e;
                }
            }

            if(inAggregate && !currentPath.Equals(this.rootPath + "/" + this.entityName) && !this.currentPath.StartsWith(this.rootPath + "/" + this.entityName + "/" + this.aggregateName)) {
                string _aggregateData = FormatAggregate(aggregateLines, "  ");
                if(!nC.us(_aggregateData)) {
                    _aggregateData = "<" + this.aggregateName + "Aggregate>\r\n" + _aggregateData + "</" + this.aggregateName + "Aggregate>";
                }
                this.fields.Add(new dFg(this.aggregateName + "Aggregate", _aggregateData, this.refName));
                aggregateLevel = 0;
                this.aggregateLines.Clear();
                inAggregate = false;
                this.aggregateName = "";
            }

            if(!nC.us(pushOnAggregate) && this.currentPath.StartsWith(this.rootPath + "/" + this.entityName)) {
                if(currentPath.Equals(this.rootPath + "/" + this.entityName + "/" + this.pushOnAggregate)) {
                    this.lineItems.Add(new dFg(elementName));
                }
            } else {
                // Otherwise, a direct child of the record that passes the inherited j check opens
                // an aggregate: the depth is saved and a Row node starts the tree, and deeper
                // elements add child nodes while inAggregate is set.
                if(currentPath.Equals(this.rootPath + "/" + this.entityName + "/" + elementName) && j(elementName)) {
                    this.aggregateDepth = depth;
                    this.aggregateName = elementName;
                    inAggregate = true;
                    OpenAggregateNode("Row");
                } else {
                    if(inAggregate) {
                        OpenAggregateNode(elementName);
                    }
                }
            }
        }

        public void I(string uri, string localName, string elementName, bool isEmpty) {
            // currentPath is trimmed first, so in the checks below it names the parent of the
            // element that ended.
            currentPath = mO.i(currentPath, 0, currentPath.LastIndexOf("/"));
            depth--;
            // An ErrorDesc under /RestResponse/Error becomes an EX with code 500 and the element
            // text, which d throws after parsing.
            if(this.currentPath.Equals("/RestResponse/Error") && elementName.Equals("ErrorDesc")) {
                error = new EX("500", text);
            }
            if(inAggregate) {
                // The aggregate's own end closes its Row. Any other end inside it walks down
                // aggregateLevel-1 levels to the node opened last, stores the text and refName
                // there, and steps a level up.
                if(elementName.Equals(aggregateName)) {
                    CloseAggregateNode("Row");
                }
                else {

                    dFg _currentLine = this.aggregateLines.A();
                    if(aggregateLevel != 0) {
                        for(int i = 0; i < aggregateLevel - 1; i++) {
                            _currentLine = _currentLine.a.A();
                        }
                    }
                    _currentLine.n = text;
                    if(!nC.us(refName)) {
                        _currentLine.E = refName;
                    }
                    CloseAggregateNode(elementName);
                }
            }
            else {
                // Values inside the current line item, or the line item element itself ending at
                // record level, are added to the item from lineItems.P(). Other values under the
                // record go to fields, named by QualifiedName.
                if(!nC.us(pushOnAggregate) && (this.currentPath.StartsWith(this.rootPath + "/" + this.entityName + "/" + this.pushOnAggregate) || this.currentPath.Equals(this.rootPath + "/" + this.entityName) && this.pushOnAggregate.Equals(elementName))) {
                    dFg _currentLine = (dFg)lineItems.P();
                    _currentLine.a.Add(new dFg(QualifiedName(elementName), this.text, this.refName));
                } else {
                    if(this.currentPath.StartsWith(this.rootPath + "/" + this.entityName)) {
                        fields.Add(new dFg(QualifiedName(elementName), text, this.refName));
                    }
                }
            }

            // A record is complete when the entity element ends, or in pushOnAggregate mode when a
            // line item element ends anywhere under rootPath. PushRecord then runs at the next
            // record start or at the end of d.
            if(this.currentPath.Equals(this.rootPath) && elementName.Equals(this.entityName) && nC.us(pushOnAggregate) || !nC.us(pushOnAggregate) && currentPath.StartsWith(this.rootPath) && pushOnAggregate.Equals(elementName)) {
                recordComplete = true;
            }

            // aggregateDepth is taken after the aggregate's start raised depth, so depth falls
            // below aggregateDepth-1 only when the element enclosing the aggregate ends. That
            // happens when the aggregate was the record's last child; it is flushed as in S, but
            // under a qualified name.
            if(this.inAggregate && this.depth < this.aggregateDepth - 1) {
                string _aggregateData = FormatAggregate(aggregateLines, "  ");
                if(!nC.us(_aggregateData)) {
                    _aggregateData = "<" + this.aggregateName + "Aggregate>\r\n" + _aggregateData + "</" + this.aggregateName + "Aggregate>";
                }
                this.fields.Add(new dFg(QualifiedName(this.aggregateName + "Aggregate"), _aggregateData, this.refName));
                aggregateLevel = 0;
                this.aggregateLines.Clear();
                inAggregate = false;
                this.aggregateName = "";
            }
            // Back at rootPath with nothing complete, leftover fields are dropped so they don't
            // leak into the next record.
            if(this.currentPath.Equals(this.rootPath) && !this.recordComplete && this.fields.h() > 0) {
                this.fields.Clear();
            }
            text = "";
            this.refName = "";
        }
        /// <summary>
        /// At record level the bare name is returned. Deeper values are named by the path after
        /// rootPath/entityName/, passed through nC.o with "/" and "_", then "_" and the name, so
        /// values under different parents stay distinct.
        /// </summary>
        private string QualifiedName(string _k) {
            string _o = StripPrefix(_k);
            if(currentPath.Length > (this.rootPath + "/" + this.entityName).Length) {
                _o = nC.o(mO.m(this.currentPath, (this.rootPath + "/" + this.entityName).Length + 1), "/", "_") + "_" + StripPrefix(_k);
            }
            return _o;
        }
        private void AddValue(string a, string b) {
            this.SetValue(a, b, true);
        }
        /// <summary>
        /// c picks the name with a trailing #, which AddValue uses. Non-aggregate values pass
        /// through nC.ud first, while aggregate markup is stored as it is.
        /// </summary>
        private void SetValue(string a, string b, bool c) {
            try {
                if(error == null) {
                    if(!inAggregate && !a.EndsWith("Aggregate")) {
                        b = nC.ud(b);
                    }
                    if(c) {
                        bbt.MH(a + "#", b);
                    }
                    else {
                        bbt.MH(a, b);
                    }
                }
            }
            catch(Exception ex) {
                error = ex;
            }
        }
        /// <summary>
        /// Writes the collected values to bbt and emits rows. lineItems and fields are cleared at
        /// the end even after an error, so the next record starts empty.
        /// </summary>
        private void PushRecord() {
            try {
                if(error == null) {
                    // In line item mode there is one row per entry in lineItems. Each row first
                    // repeats every record-level field, with Id also written under the entity name
                    // plus Id, then adds the line's own values.
                    if(!nC.us(pushOnAggregate)) {
                        // rowCount rises once per record, not per line, so limit counts records
                        // here.
                        this.rowCount++;
                        int _lineCounter = 1;
                        for(int _ls = 0; _ls < lineItems.h(); _ls++) {
                            string _label = "";
                            bool _outstanding = true;
                            bool _foundOne = false;
                            string _prefix = "Line";
                            dFg _cLine = (dFg)lineItems.h(_ls);
                            for(int _il = 0; _il < fields.h(); _il++) {
                                dFg _line = (dFg)fields.h(_il);
                                if(_line.j.Equals("Id")) {
                                    _label = _line.n;
                                    AddValue(bbt.Mc("entityname") + "Id", _label);
                                }
                                AddValue(_line.j, _line.n);
                                if(_line.j.EndsWith("Ref") && !nC.us(_line.E)) {
                                    AddValue(_line.j + "_Name", _line.E);
                                }
                            }
                            for(int _i = 0; _i < _cLine.a.m(); _i++) {
                                dFg _line = _cLine.a.n(_i);
                                // The lineKey value becomes the row's collectionIdName. When
                                // lineKeyValue is set, a line whose key differs stops being
                                // outstanding, and its remaining values are skipped.
                                if(_line.j.Equals(lineKey)) {
                                    if(!nC.us(this.lineKeyValue) && !_line.n.Equals(this.lineKeyValue)) {
                                        _outstanding = false;
                                    }
                                    if(_outstanding) {
                                        _foundOne = true;
                                        SetValue(collectionIdName, _line.n, false);
                                    }
                                }
                                else {
                                    // A value of a name ending in DetailType replaces the default
                                    // Line prefix, cut through mO.i before its first Detail when
                                    // it ends in Detail.
                                    if(_line.j.EndsWith("DetailType") && !nC.us(_line.n)) {
                                        _prefix = _line.n;
                                        if(_prefix.EndsWith("Detail")) {
                                            _prefix = mO.i(_prefix, 0, _prefix.IndexOf("Detail"));
                                        }
                                    }
                                }

                                if(_outstanding) {
                                    AddValue(_line.j, _line.n);
                                    if(_line.j.EndsWith("Ref") && !nC.us(_line.E)) {
                                        AddValue(_line.j + "_Name", _line.E);
                                    }
                                }
                            }
                            if(this.rowCount <= limit || limit < 1) {
                                if(_outstanding) {
                                    if(!_foundOne) {
                                        SetValue(collectionIdName, _prefix + " " + (_lineCounter++), false);
                                    }
                                    if(_foundOne || !hideLineTotals) {
                                        if(!(this.rowCount >= limit && limit >= 1) && maxResults == chunkSize) {
                                            bbt.MH("rows@next", "" + (nextStart));
                                        }
                                        bbt.GJ();
                                        rowsPushed = true;
                                    } else {
                                        bbt.GW().GW("*");
                                    }
                                } else {
                                    bbt.GW().GW("*");
                                }
                            } else {
                                bbt.GW().GW("*");
                            }
                        }
                    }
                    else {
                        // In plain mode there is one row per record. rowCount rises only for rows
                        // within the limit, and rows@next is attached only while more pages remain
                        // and this row does not reach the limit.
                        for(int _i = 0; _i < fields.h(); _i++) {
                            dFg _line = (dFg)fields.h(_i);
                            AddValue(_line.j, _line.n);
                            if(_line.j.EndsWith("Ref") && !nC.us(_line.E)) {
                                AddValue(_line.j + "_Name", _line.E);
                            }
                        }
                        if(this.rowCount < limit || limit < 1) {
                            this.rowCount++;
                            if(!(this.rowCount >= limit && limit >= 1) && maxResults == chunkSize) {
                                bbt.MH("rows@next", "" + (nextStart));
                            }
                            bbt.GJ();
                            rowsPushed = true;
                        } else {
                            bbt.GW().GW("*");
                        }
                    }
                }
            } catch(Exception ex) {
                error = ex;
            }
            lineItems.Clear();
            fields.Clear();
        }
        private void OpenAggregateNode(string _ref) {
            if(aggregateLevel == 0) {
                aggregateLines.Add(new dFg(_ref));
            }
            else {
                dFg _scratchPointer = aggregateLines.A();
                for(int _i = 0; _i < aggregateLevel-1; _i++) {
                    _scratchPointer = _scratchPointer.a.A();
                }
                _scratchPointer.a.Add(new dFg(_ref));
            }
            aggregateLevel++;
        }
        private void CloseAggregateNode(string name) {
            aggregateLevel--;
        }

        /// <summary>
        /// Writes the tree as indented markup, two more spaces per level. A node with text is
        /// written inline, and a node without text wraps its children on their own lines. An empty
        /// Row stops the output at that point.
        /// </summary>
        private string FormatAggregate(RC<dFg> aggregateLines, string prefix) {
            mP _mbuffer = new mP();

            for(int i = 0; i < aggregateLines.m(); i++) {
                dFg _line = aggregateLines.n(i);
                if(!nC.us(_line.j) && _line.j.Equals("Row") && _line.a.m() == 0) {
                    break;
                }
                if(!nC.us(_line.j)) {
                    _mbuffer.GV(prefix + "<" + _line.j + ">");
                }
                if(!nC.us(_line.n)) {
                    _mbuffer.GV(_line.n);
                }
                else {
                    string _innerStuff = this.FormatAggregate(_line.a, prefix + "  ");
                    if(!nC.us(_innerStuff)) {
                        _mbuffer.GV("\r\n" + _innerStuff + prefix);
                    }
                }
                if(!nC.us(_line.j)) {
                    _mbuffer.GV("</" + _line.j + ">" + "\r\n");
                }
            }
            return _mbuffer.ToString();
        }
        /// <summary>
        /// For a name with a colon, the part from after the first colon is kept through mO.m; other
        /// names are returned unchanged.
        /// </summary>
        private string StripPrefix(string _k) {
            string _o;
            if(_k.IndexOf(":") != -1) {
                _o = mO.m(_k, _k.IndexOf(":") + 1);
            } else {
                _o = _k;
            }
            return _o;
        }
        public void m(string _ref) {
            pushOnAggregate = _ref;
        }
        public void P(string _ref) {
            lineKey = _ref;
        }
        /// <summary>
        /// A reports whether any row was emitted; k returns the totalCount attribute of
        /// QueryResponse, or 0 if none was seen.
        /// </summary>
        public bool A() {
            return rowsPushed;
        }
        public int k() {
            return totalCount;
        }
    }
}

namespace jaltaRen.Ccmwa
{
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Xml.Linq;
    using System.Xml.XPath;
    using System.Xml.Schema;
	using HtmlAgilityPack;

	/// <summary>
	///   This scrubber will limit the allowable text passed through the system to HTML.
	///   While this scrubber does not guarantee HTML is well-formed this does ensure it that there are no harmful messages being passed. 
	/// </summary>
	/// <remarks>
	///   SECBP008 - Ensure input validation on all connections
	/// </remarks>
	public class HTMLScrubber : IHtmlScrubber
	{
		#region global - variables

		/// <summary>
		/// Scrubber notification message
		/// </summary>
		private string BaseScrubbedNotificationMsg = "";

		#endregion

		#region - properties global

		/// <summary>
		/// Gets the parsed white listed content urls
		/// </summary>
		public List<string> EmbededContentURLs { get; private set; }

		/// <summary>
		/// Gets the blacklisted xpath nodes
		/// </summary>
		public string DisAllowedNodes { get; private set; }

		/// <summary>
		/// Gets the white listed xpath nodes
		/// </summary>
		public string[] AllowedNodes { get; private set; }

		/// <summary>
		/// Gets the white listed attribute nodes
		/// </summary>
		public string[] AllowedAttributes { get; private set; }

		/// <summary>
		/// Gets the scrubber notifciation message
		/// </summary>
		public string ScrubbedNotificationMsg { get; private set; }

		/// <summary>
		/// Gets whether or not we have validated disallowedNodes as a legit xpath 
		/// </summary>
		public bool DisAllowedNodesValidated { get; private set; }

		/// <summary>
		/// Gets whether we need to remove the disallowed nodes
		/// </summary>
		public bool ProcessDisAllowedNodes { get; private set; }

		/// <summary>
		/// Gets whether we need to remove On Event Handlers are part of the scrubbing that should be done.
		/// </summary>
		public bool RemoveOnEventHandlers { get; private set; }

		/// <summary>
		/// Gets whether we remove style expressions in a style tag
		/// </summary>
		public bool RemoveStyleExpression { get; private set; }

		/// <summary>
		/// Gets whether we remove script expressions within the src or href attributes if those attributes are being processed as well
		/// </summary>
		public bool RemoveScriptExpression { get; private set; }

		/// <summary>
		/// Gets whether we remove attributes that do not have an acceptable protocol
		/// </summary>
		public bool RemoveUnsupportedSrcAndHrefModifiers { get; private set; }

		/// <summary>
		/// Gets the scrubber notification message/
		/// </summary>
		public bool ShowScrubbedNotification { get; private set; }

		/// <summary>
		/// Gets whether we need to remove the html nodes that are not white listed due to validation of white listed nodes
		/// </summary>
		public bool ProcessAllowedNodes { get; private set; }

		/// <summary>
		/// Gets whether we need to remove the node attributes that are not white listed due to validation of white listed attributes
		/// </summary>
		public bool ProcessAllowedAttributes { get; private set; }

		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="HTMLScrubber" /> class to eventually check nodes that are not allowed to exist. The blackListNodes will NOT be whiteSpace removed during processing
		/// </summary>
		/// <param name="blackListNodes">The black list of xpath html nodes</param>
		/// <param name="removeOnEventHandlers">If true this removes the on event handlers in the html</param>
		/// <param name="removeStyleExpression">If true this removes the dangerous style expressions in the style tag</param>
		/// <param name="removeScriptExpression">If true this removes the dangerous script expressions in the html src and href attributes</param>
		/// <param name="removeUnsupportedSrcAndHrefModifiers">If true this removes attributes for href and src that are not standard protocols e.g. http, https, mailto, sip, skype, tel, sms, facetime</param>
		/// <param name="scrubbedNotificationMessage">The scrubber notification message that displays to the user when blacklisted content is removed</param>
		public HTMLScrubber(string blackListNodes, bool removeOnEventHandlers, bool removeStyleExpression, bool removeScriptExpression, bool removeUnsupportedSrcAndHrefModifiers, string scrubbedNotificationMessage)
		{
			this.BlackListProcessing(blackListNodes, removeOnEventHandlers);
			this.SharedProcessing(removeStyleExpression, removeScriptExpression, removeUnsupportedSrcAndHrefModifiers);
			this.BaseScrubbedNotificationMsg = scrubbedNotificationMessage;
			this.ScrubbedNotificationMsg = BaseScrubbedNotificationMsg;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HTMLScrubber" /> class to eventually check only allowed nodes and attributes. The whiteListNodes and whiteListAttributess will NOT be whiteSpace removed during processing
		/// </summary>
		/// <param name="whiteListNodes">The white list of nodes that are allowed to exist in comma delimited list</param>
		/// <param name="whiteListAttributes">The white list of attributes that are allowed to exist in comma delimited list</param>
		/// <param name="removeStyleExpression">If true this removes the dangerous style expressions in the style tag</param>
		/// <param name="removeScriptExpression">If true this removes the dangerous script expressions in the html src and href attributes</param>
		/// <param name="removeUnsupportedSrcAndHrefModifiers">If true this removes attributes for href and src that are not standard protocols e.g. http, https, mailto, sip, skype, tev, sms, facetime</param>
		/// <param name="scrubbedNotificationMessage">The scrubber notification message that displays to the user when blacklisted content is removed</param>
		/// <param name="embededContentUrls">Embeded content urls to replace the existing urls sent from the chat client</param>
		public HTMLScrubber(string whiteListNodes, string whiteListAttributes, bool removeStyleExpression, bool removeScriptExpression, bool removeUnsupportedSrcAndHrefModifiers, string scrubbedNotificationMessage, string embededContentUrls = "")
		{
			this.SharedProcessing(removeStyleExpression, removeScriptExpression, removeUnsupportedSrcAndHrefModifiers);
			this.WhiteListProcessing(whiteListNodes, whiteListAttributes);
			this.BaseScrubbedNotificationMsg = scrubbedNotificationMessage;
			this.ScrubbedNotificationMsg = this.BaseScrubbedNotificationMsg;
			this.EmbededContentURLs = string.IsNullOrEmpty(embededContentUrls) ? new List<string>() : embededContentUrls.Split('|').ToList();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HTMLScrubber" /> class to eventually check both blacklisted and whitelisted nodes and attributes. The blacklist, whiteListNodes, and whiteListAttributess will NOT be whiteSpace removed during processing 
		/// </summary>
		/// <param name="blackListNodes">The black list of xpath html nodes</param>
		/// <param name="whiteListNodes">The white list of nodes that are allowed to exist in comma delimited list</param>
		/// <param name="whiteListAttributes">The white list of attributes that are allowed to exist in comma delimited list</param>
		/// <param name="removeOnEventHandlers">If true this removes the on event handlers</param>
		/// <param name="removeStyleExpression">If true this removes the dangerous style expressions in the style tag</param>
		/// <param name="removeScriptExpression">If true this removes the dangerous script expressions in the html src and href attributes</param>
		/// <param name="removeUnsupportedSrcAndHrefModifiers">If true this removes attributes for href and src that are not standard protocols e.g. http, https, mailto, sip, skype, tel, sms, facetime</param>
		/// <param name="scrubbedNotificationMessage">The scrubber notification message that displays to the user when blacklisted content is removed</param>
		public HTMLScrubber(string blackListNodes, string whiteListNodes, string whiteListAttributes, bool removeOnEventHandlers, bool removeStyleExpression, bool removeScriptExpression, bool removeUnsupportedSrcAndHrefModifiers, string scrubbedNotificationMessage)
		{
			this.SharedProcessing(removeStyleExpression, removeScriptExpression, removeUnsupportedSrcAndHrefModifiers);
			this.BlackListProcessing(blackListNodes, removeOnEventHandlers);
			this.WhiteListProcessing(whiteListNodes, whiteListAttributes);
			this.BaseScrubbedNotificationMsg = scrubbedNotificationMessage;
			this.ScrubbedNotificationMsg = this.BaseScrubbedNotificationMsg;
		}

		/// <summary>
		/// Validate the blacklisted nodes and parse them for future scrubbing
		/// </summary>
		/// <param name="blackListNodes">The black list of node strings.</param>
		/// <param name="removeOnEventHandlers">The remove on event handlers boolean</param>
		private void BlackListProcessing(string blackListNodes, bool removeOnEventHandlers)
		{
			this.DisAllowedNodes = blackListNodes;

			// Just want to make sure we know whether we need to bother validating the input to block nodes.
			if (!string.IsNullOrWhiteSpace(this.DisAllowedNodes))
			{
				ProcessDisAllowedNodes = true;
			}

			this.RemoveOnEventHandlers = removeOnEventHandlers;
		}

		/// <summary>
		/// Validate the whitelisted nodes and whitelisted attributes and parse them for future scrubbing
		/// </summary>
		/// <param name="whiteListNodes">The white list node string.</param>
		/// <param name="whiteListAttributes">The white list attribute string</param>
		private void WhiteListProcessing(string whiteListNodes, string whiteListAttributes)
		{
			// Process the Allowed Nodes
			if (!string.IsNullOrWhiteSpace(whiteListNodes))
			{
				AllowedNodes = whiteListNodes.Split(',');
				for (int i = AllowedNodes.Length - 1; i >= 0; i--)
				{
					// IE 11 and potentially other older browsers send over the text with preceding whitespaces.
					AllowedNodes[i] = AllowedNodes[i].TrimStart();
				}

				// If our list is actually populated then the nodes are processed.
				if (AllowedNodes != null && AllowedNodes.Length > 0)
				{
					ProcessAllowedNodes = true;
				}
				else
				{
					Logger.Log(Level.WARNING, "The following whiteListNodes for HTML Scrubber will not be processed: {0}. ", whiteListNodes);
				}
			}

			// Process the Allowed Attributes
			if (!string.IsNullOrWhiteSpace(whiteListAttributes))
			{
				AllowedAttributes = whiteListAttributes.Split(',');
				for (int i = AllowedAttributes.Length - 1; i >= 0; i--)
				{
					// IE 11 and potentially other older browsers send over the text with preceding whitespaces.
					AllowedAttributes[i] = AllowedAttributes[i].TrimStart();
				}

				// If our list is actually populated then the attributes are processed.
				if (AllowedAttributes != null && AllowedAttributes.Length > 0)
				{
					ProcessAllowedAttributes = true;
				}
				else
				{
					Logger.Log(Level.WARNING, "The following whiteListAttributes for HTML Scrubber will not be processed: {0}. ", whiteListAttributes);
				}
			}
		}

		/// <summary>
		/// Used to process all shared parameters regardless of whether it's a blacklist or whitelist node processing strategy
		/// </summary>
		/// <param name="removeStyleExpression">The remove style expression boolean</param>
		/// <param name="removeScriptExpression">The remove script expression boolean</param>
		/// <param name="removeUnsupportedSrcAndHrefModifiers">The remove unsupported src and href modifiers boolean</param>
		private void SharedProcessing(bool removeStyleExpression, bool removeScriptExpression, bool removeUnsupportedSrcAndHrefModifiers)
		{
			this.RemoveStyleExpression = removeStyleExpression;
			this.RemoveScriptExpression = removeScriptExpression;
			this.RemoveUnsupportedSrcAndHrefModifiers = removeUnsupportedSrcAndHrefModifiers;
		}
		#endregion


		/// <summary>
		/// Remove all of the href, src or inner text content (HTML nodes and values) which match content on the disallowed node list.
		/// </summary>
		/// <param name="HTMLToScrub">The html to process</param>
		/// <returns> A scrubbed version of the HTML content that is passed</returns>
		public string RemoveBlacklistedItems(string HTMLToScrub)
		{
			if (string.IsNullOrWhiteSpace(HTMLToScrub))
			{
				return HTMLToScrub;
			}

			var htmlDoc = new HtmlAgilityPack.HtmlDocument();
			htmlDoc.OptionWriteEmptyNodes = true;
			htmlDoc.LoadHtml(HttpUtility.HtmlDecode(HTMLToScrub));
			this.ShowScrubbedNotification = false;

            // If the only node is pure text then skip, there's nothing to parse.  The reason we don't do type 3 is because this will cause the contents of the field to wrap everything in a body and html tag for some reason.
            if ((htmlDoc.DocumentNode.ChildNodes.Where(node => node.NodeType == HtmlNodeType.Element && node.Name != string.Empty && node.OuterHtml.EndsWith(">"))).Any())
            {
                // Hacky way of making sure the blackList Xpath List is working properly off the bat.
                if (!DisAllowedNodesValidated)
                {
                    try
                    {
                        htmlDoc.DocumentNode.SelectSingleNode(DisAllowedNodes);
                        DisAllowedNodesValidated = true;
                    }
                    catch (XPathException ex)
                    {
                        Logger.Log(Level.ERROR, "Invalid Xpath blacklist for html elements to be processed. The exception was {0}", ex);
                        ProcessDisAllowedNodes = false;
                    }
                }

                if (ProcessDisAllowedNodes)
                {
                    var nodes = htmlDoc.DocumentNode.SelectNodes(DisAllowedNodes);
                    if (nodes != null)
                    {
                        this.ShowScrubbedNotification = true;
                        foreach (var node in nodes)
                        {
                            // We're removing part of the try catches for the on process events because we simply need to remove the nodes not care if the node has more stuff.
                            node.ParentNode.RemoveChild(node);
                        }
                    }
                }

                if (RemoveOnEventHandlers)
                {
                    var onEventXpath = "//*[@*[starts-with(local-name(), 'on')]]";
                    var nodes = htmlDoc.DocumentNode.SelectNodes(onEventXpath);
                    if (nodes != null)
                    {
                        this.ShowScrubbedNotification = true;
                        foreach (var node in nodes)
                        {
                            for (int count = node.Attributes.Count - 1; count >= 0; count--)
                            {
                                if (node.Attributes[count].Name.StartsWith("on"))
                                {
                                    node.Attributes.RemoveAt(count);
                                }
                            }
                        }
                    }
                }

                if (RemoveStyleExpression)
                {
                    var style = "//*[contains(translate(@style, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'expression')]";
                    var nodes = htmlDoc.DocumentNode.SelectNodes(style);

                    if (nodes != null)
                    {
                        this.ShowScrubbedNotification = true;
                        foreach (var node in nodes)
                        {
                            node.Attributes.Remove("style");
                        }
                    }
                }

                if (RemoveScriptExpression)
                {
                    var script = "//*[@*[contains(translate(., 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'javascript:') or contains(translate(., 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'vbscript:') or contains(translate(., 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), '.php') or contains(translate(., 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), '.js') or contains(translate(., 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), '.py')]]";
                    var nodes = htmlDoc.DocumentNode.SelectNodes(script);

                    if (nodes != null)
                    {
                        this.ShowScrubbedNotification = true;
                        foreach (var node in nodes)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                    }
                }

                if (RemoveUnsupportedSrcAndHrefModifiers)
                {
                    var nodes = htmlDoc.DocumentNode.SelectNodes("//a[@href and not(starts-with(translate(@href, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'http') or starts-with(translate(@href, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'mailto') or starts-with(translate(@href, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'sip') or starts-with(translate(@href, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'skype') or starts-with(translate(@href, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'tel') or starts-with(translate(@href, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'sms') or starts-with(translate(@href, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'facetime'))]");

                    if (nodes != null)
                    {
                        this.ShowScrubbedNotification = true;
                        foreach (var node in nodes)
                        {
                            // We're removing part of the try catches for the on process events because we simply need to remove the nodes not care if the node has more stuff.
                            node.ParentNode.RemoveChild(node);
                        }
                    }


                    nodes = htmlDoc.DocumentNode.SelectNodes("//img[not(starts-with(translate(@src, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), 'http'))]");

                    if (nodes != null)
                    {
                        this.ShowScrubbedNotification = true;
                        foreach (var node in nodes)
                        {
                            // We're removing part of the try catches for the on process events because we simply need to remove the nodes not care if the node has more stuff.
                            node.ParentNode.RemoveChild(node);
                        }
                    }

                   
                }

                // Only process the scrubber notification message if it's not null and we did actually remove something.
                if (!string.IsNullOrWhiteSpace(this.ScrubbedNotificationMsg) && ShowScrubbedNotification)
                {
                    htmlDoc.DocumentNode.AppendChild(htmlDoc.CreateTextNode(this.ScrubbedNotificationMsg));
                }

                return htmlDoc.DocumentNode.WriteTo();
            }

            return HTMLToScrub;
		}

		/// <summary>
		/// Determines whether the given html element exists within the incoming html element.
		/// </summary>
		/// <param name="HTML">The HTML to process</param>
		/// <param name="element">The element string to use .e.g. img</param>
		/// <returns>True if the element exists in the html</returns>
		public bool ContainsElement(string HTML, string element)
		{
			if (string.IsNullOrWhiteSpace(HTML))
			{
				return false;
			}

			var htmlDoc = new HtmlAgilityPack.HtmlDocument();
			htmlDoc.OptionWriteEmptyNodes = true;
			htmlDoc.OptionAutoCloseOnEnd = false;
			htmlDoc.OptionCheckSyntax = false;
			htmlDoc.LoadHtml(HttpUtility.HtmlDecode(HTML));

            // If the only node is pure text then skip, there's nothing to parse.  The reason we don't do type 3 is because this will cause the contents of the field to wrap everything in a body and html tag for some reason.
            if ((htmlDoc.DocumentNode.ChildNodes.Where(node => node.NodeType == HtmlNodeType.Element && node.Name != string.Empty && node.OuterHtml.EndsWith(">"))).Any())
            {
                var allDescendants = htmlDoc.DocumentNode.Descendants().ToList();

                if (allDescendants.Count == 0)
                {
                    return false;
                }

                for (int i = allDescendants.Count - 1; i >= 0; i--)
                {
                    if (allDescendants[i].Name.ToLower() == element)
                    {
                        return true;
                    }
                }
            }
            
			return false;
		}

		/// <summary>
		/// Keeps white listed elements (HTML nodes and values) populated from the <see cref="HTMLScrubber.AllowedNodes"/> and <see cref="HTMLScrubber.AllowedAttributes"/>
		/// </summary>
		/// <param name="HTMLToScrub">The html to process</param>
		/// <returns> A scrubbed version of the HTML content that is passed</returns>
		public string RetainWhiteListedItems(string HTMLToScrub)
		{
			if (string.IsNullOrWhiteSpace(HTMLToScrub))
			{
				return HTMLToScrub;
			}

			var htmlDoc = new HtmlAgilityPack.HtmlDocument();
			htmlDoc.OptionWriteEmptyNodes = true;
			htmlDoc.OptionAutoCloseOnEnd = false;
			htmlDoc.OptionCheckSyntax = false;
			htmlDoc.LoadHtml(HttpUtility.HtmlDecode(HTMLToScrub));
			this.ShowScrubbedNotification = false;

            var allDescendants = htmlDoc.DocumentNode.Descendants().ToList();
            
			if (allDescendants.Count == 0)
			{
				return HTMLToScrub;
			}

			for (int i = allDescendants.Count - 1; i >= 0; i--)
			{
				HtmlNode currentNode = allDescendants[i];

				// First check to see if the white listed nodes are being processed and remove this node if it is not white listed.
				if (ProcessAllowedNodes && !AllowedNodes.Contains(currentNode.Name.ToLower()))
				{
					currentNode.Remove();
					ShowScrubbedNotification = true;
					this.ScrubbedNotificationMsg += string.Format(" The content removed was: \"{0}\".", currentNode.Name.ToUpper());
				}

				// Now process any Dangerous node attributes by send in the current node for processing.
				ScrubDangerousNodeAttributes(currentNode);
			}

			if (ShowScrubbedNotification && !string.IsNullOrWhiteSpace(this.ScrubbedNotificationMsg))
			{
				htmlDoc.DocumentNode.AppendChild(htmlDoc.CreateTextNode(this.ScrubbedNotificationMsg));

				// Reset the scrubber notification message back to the original state
				this.ScrubbedNotificationMsg = BaseScrubbedNotificationMsg;
				return htmlDoc.DocumentNode.WriteTo();
			}

			return HTMLToScrub;
		}

		/// <summary>
		/// Scrubs the node when it is not white listed.
		/// </summary>
		/// <param name="htmlNode">the html node to process</param>
		/// <returns>
		///   <c>true</c> if the node was removed, <c>false</c> otherwise.
		/// </returns>
		private bool ScrubNodeIfNotWhiteListed(HtmlNode htmlNode)
		{
			if (ProcessAllowedNodes && !AllowedNodes.Contains(htmlNode.Name.ToLower()))
			{
				htmlNode.Remove();
				this.ShowScrubbedNotification = true;
				this.ScrubbedNotificationMsg += string.Format(" The content removed was: \"{0}\".", htmlNode.Name.ToUpper());
				return true;
			}

			return false;
		}

		/// <summary>
		/// All validation and Scrubbing of possible nodes occurs at this level.
		/// </summary>
		/// <param name="htmlNode">the html node to process</param>
		private void ScrubDangerousNodeAttributes(HtmlNode htmlNode)
		{
			for (int attributeIndex = htmlNode.Attributes.Count - 1; attributeIndex >= 0; attributeIndex--)
			{
				HtmlAttribute currentAttribute = htmlNode.Attributes[attributeIndex];

				// Next Check to see if the white listed attribute fields are being processed and remove the attribute if it is not white listed.
				if (ProcessAllowedAttributes && !this.AllowedAttributes.Contains(currentAttribute.Name.ToLower()))
				{
					currentAttribute.Remove();
					this.ShowScrubbedNotification = true;
					this.ScrubbedNotificationMsg += string.Format(" The unsupported content was the tag attribute {0} on the {1} tag.", currentAttribute.Name.ToUpper(), htmlNode.Name.ToUpper());
				}
				
				// set links to open in a new window
				if (currentAttribute.Name.ToLower() == "target" && currentAttribute.Value.ToLower() != "_blank")
				{
					currentAttribute.Value = "_blank";
					this.ShowScrubbedNotification = true;
					this.ScrubbedNotificationMsg += string.Format(" The unsupported content was an anchor tag with a target inside the document. Target must be _blank");
				}
				

				// Then we check for manipulating attributes based upon content in the attribute like the style expression.
				if (RemoveStyleExpression)
				{
					if ((!ProcessAllowedAttributes || Array.Exists(this.AllowedAttributes, el => el == "style")) && currentAttribute.Name.ToLower() == "style")
					{
						// Check to see if there's a bad Style property in the style tag
						if (currentAttribute.Value.ToLower().Contains("expression"))
						{
							currentAttribute.Value = string.Empty;
							this.ShowScrubbedNotification = true;
							this.ScrubbedNotificationMsg += string.Format(" The unsupported content was a style expression.");
						}
					}
				}

				if (this.RemoveUnsupportedSrcAndHrefModifiers)
				{
					// Scrub out any attribute not using an acceptable protocol e.g. http, mailto, sip, skype, tel, sms, facetime
					if (currentAttribute.Name.ToLower() == "src" || currentAttribute.Name.ToLower() == "href")
					{
						if (!currentAttribute.Value.StartsWith("http") && !currentAttribute.Value.StartsWith("mailto") && !currentAttribute.Value.StartsWith("sip") && !currentAttribute.Value.StartsWith("skype") && !currentAttribute.Value.StartsWith("tel") && !currentAttribute.Value.StartsWith("sms") && !currentAttribute.Value.StartsWith("facetime"))
						{
							currentAttribute.Value = htmlNode.Name.Equals("iframe",StringComparison.InvariantCultureIgnoreCase) ? "" : "#";
							this.ShowScrubbedNotification = true;
							this.ScrubbedNotificationMsg += string.Format(" The invalid content was a {0} tag with a src or href unsupported protocol.", htmlNode.Name.ToUpper());
						}
					}
				}

				if (RemoveScriptExpression && (!ProcessAllowedAttributes || this.AllowedAttributes.Contains(currentAttribute.Name.ToLower())))
				{
					// Check to see if there's a bad script expression in the attribute value.
					if (currentAttribute.Value.ToLower().Contains("javascript:") || currentAttribute.Value.ToLower().Contains("vbscript:") || currentAttribute.Value.ToLower().Contains(".php") || currentAttribute.Value.ToLower().Contains(".py") || currentAttribute.Value.ToLower().Contains(".js") || currentAttribute.Value.ToLower().Contains(".cfm"))
					{
						currentAttribute.Remove();
						this.ShowScrubbedNotification = true;
						this.ScrubbedNotificationMsg += string.Format(" The unsupported content was a script expression in attribute {0} on the {1} tag.", currentAttribute.Name.ToUpper(), htmlNode.Name.ToUpper());
					}
				}
			}
		}
	}
}

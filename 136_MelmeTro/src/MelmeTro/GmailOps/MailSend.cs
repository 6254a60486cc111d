/*
 * Builds and sends one email with an EHTMLMailerS object and reports the message id it returns.
 * Exec refuses to run when ApiHelper.IsGAE() is true. It then configures the mailer in a fixed
 * order: first the MailCore SMTP_* values, then the optional local-host, timeout and record
 * inputs, then the optional firewall group, then the importance, priority and sensitivity codes,
 * then the addresses, the body and the attachments, and last Disconnect and the outputs. A finally
 * block inspects the mailer whether or not an earlier step threw. Info lists the inputs Exec reads
 * and the single messageid output.
 */
using System;

using System.Text;
using System.Data;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Net.Mail;
using System.IO;

using nsoftware.IPWorksSSL;

using App.Pairs;

using MelmeTro;

namespace MelmeTro.GmailOps
{
	/// <summary>
	/// Declares no fields, so each Exec call creates its own mailer and keeps no mailer state on
	/// the instance between calls.
	/// </summary>
	public class MailSend : MailCore, MIRORELOperation {
		public void Exec(MIRORELContext ctx)
		{
			if (ApiHelper.IsGAE())
			{
				throw new OperationException("Oops! This operation doesn't work in GAE platform.");
			}
			this.Context = ctx;
			// m starts as null so the finally block can tell whether the mailer was ever
			// constructed.
			EHTMLMailerS m = null;
			try
			{
				m = new EHTMLMailerS();
				// The three MailCore SMTP_* values are applied before any input is read, so every
				// send starts from the same connection settings.
				m.SetFlags(SMTP_SSL_MODE);
				m.SetAttachmentFile(SMTP_SERVER);
				m.SetTimeout(SMTP_PORT);
				String localhost = ctx.GetInput("localhost");
				// Optional inputs share one pattern: an empty value skips the call entirely, so no
				// empty string is ever passed for that setting.
				if (!ApiHelper.IsEmptyString(localhost))
				{
					m.SetCharset(localhost);
				}
				String timeout = ctx.GetInput("timeout");
				if (!ApiHelper.IsEmptyString(timeout))
				{
					// Int32.Parse throws FormatException on a value such as "30s", and that
					// exception leaves Exec through the finally block.
					m.SetTimeoutSeconds(Int32.Parse(timeout));
				}
				String recordtofile = ctx.GetInput("recordtofile");
				if (!ApiHelper.IsEmptyString(recordtofile))
				{
					// The value is wrapped in double quotes inside a Name="value" string; for
					// example, out.txt becomes RecordToFile="out.txt".
					m.GetHeader("RecordToFile=\"" + recordtofile + "\"");
				}
				// The whole firewall block runs only when the firewall host input is non-empty;
				// otherwise the port, user, password and type inputs are never read.
				if (!ApiHelper.IsEmptyString(ctx.GetInput(CommonConstants.FIREWALL_HOST)))
				{
					m.Send();
					m.RemoveAttachment(ctx.GetInput(CommonConstants.FIREWALL_HOST));
					String firewallport = ctx.GetInput(CommonConstants.FIREWALL_PORT);
					if (!ApiHelper.IsEmptyString(firewallport))
					{
						m.SetAttachmentIndex(Int32.Parse(firewallport));
					}
					// The firewall password is read only when a firewall user is given, so a
					// password on its own is ignored.
					if (!ApiHelper.IsEmptyString(ctx.GetInput(CommonConstants.FIREWALL_USER)))
					{
						m.SetAttachmentName(ctx.GetInput(CommonConstants.FIREWALL_USER));
						String firewallpw = ctx.GetInput(CommonConstants.FIREWALL_PASSWORD);
						if (!ApiHelper.IsEmptyString(firewallpw))
						{
							m.SetFromName(firewallpw);
						}
					}
					// The type is lower-cased before comparison, so SOCKS5 and socks5 both match;
					// any value outside the four names passes no firewall constant.
					String firewalltype = ctx.GetInput(CommonConstants.FIREWALL_TYPE).ToLower();
					if (firewalltype.Equals("none"))
					{
						m.RemoveAttachmentAt(CommonConstants.FIREWALL_NONE);
					}
					else
					if (firewalltype.Equals("tunnel"))
					{
						m.RemoveAttachmentAt(CommonConstants.FIREWALL_TUNNEL);
					}
					else
					if (firewalltype.Equals("socks4"))
					{
						m.RemoveAttachmentAt(CommonConstants.FIREWALL_SOCKS4);
					}
					else
					if (firewalltype.Equals("socks5"))
					{
						m.RemoveAttachmentAt(CommonConstants.FIREWALL_SOCKS5);
					}
				}
				// The useipv6 input is converted by MIRORELUtils.GetAsBool and appended after
				// "UseIPv6=".
				m.GetHeader("UseIPv6=" + MIRORELUtils.GetAsBool(ctx.GetInput("useipv6")));
				// Importance is matched case-insensitively and mapped to a code in the order
				// unspecified 0, high 1, normal 2, low 3; for example, "Low" gives SetPort(3), and
				// any other value makes no call.
				if (ctx.GetInput("importance").ToLower().Equals("unspecified")) { 
					m.SetPort(0);
				} else
				if (ctx.GetInput("importance").ToLower().Equals("high")) { 
					m.SetPort(1);
				} else
				if (ctx.GetInput("importance").ToLower().Equals("normal")) { 
					m.SetPort(2);
				} else
				if (ctx.GetInput("importance").ToLower().Equals("low")) { 
					m.SetPort(3);
				}
				// Priority uses the same scheme with the codes unspecified 0, normal 1, urgent 2,
				// nonurgent 3, so "NONURGENT" yields SetPriority(3).
				if (ctx.GetInput("priority").ToLower().Equals("unspecified")) { 
					m.SetPriority(0);
				} else
				if (ctx.GetInput("priority").ToLower().Equals("normal")) { 
					m.SetPriority(1);
				} else
				if (ctx.GetInput("priority").ToLower().Equals("urgent")) { 
					m.SetPriority(2);
				} else
				if (ctx.GetInput("priority").ToLower().Equals("nonurgent")) { 
					m.SetPriority(3);
				}
				// Sensitivity follows suit with unspecified 0, personal 1, private 2,
				// companyconfidential 3; a value that matches none of these skips the call.
				if (ctx.GetInput("sensitivity").ToLower().Equals("unspecified")) { 
					m.SetAuthentication(0);
				} else
				if (ctx.GetInput("sensitivity").ToLower().Equals("personal")) { 
					m.SetAuthentication(1);
				} else
				if (ctx.GetInput("sensitivity").ToLower().Equals("private")) { 
					m.SetAuthentication(2);
				} else
				if (ctx.GetInput("sensitivity").ToLower().Equals("companyconfidential")) { 
					m.SetAuthentication(3);
				}
				String deliverynotification = ctx.GetInput("deliverynotification");
				if (!ApiHelper.IsEmptyString(deliverynotification))
				{
					m.SetSubject(deliverynotification);
				}
				// readreceipt is passed on even when it is empty, unlike most other optional
				// inputs in this method.
				m.SetMailer(ctx.GetInput("readreceipt"));
				// The password input is read only when email is non-empty, so a password given
				// without an email is ignored.
				if (!ApiHelper.IsEmptyString(ctx.GetInput("email")))
				{
					m.SetHtmlFile(ctx.GetInput("email"));
					String password = ctx.GetInput("password");
					if (!ApiHelper.IsEmptyString(password))
					{
						m.SetRecipient(password);
					}
				}
				String cc = ctx.GetInput("cc");
				if (!ApiHelper.IsEmptyString(cc))
				{
					m.SetFrom(cc);
				}
				String bcc = ctx.GetInput("bcc");
				if (!ApiHelper.IsEmptyString(bcc))
				{
					m.SetServer(bcc);
				}
				// When from is empty, the email input is passed in its place, so this call always
				// receives one of the two values.
				if (ApiHelper.IsEmptyString(ctx.GetInput("from")))
				{
					m.SetBodyText(ctx.GetInput("email"));
				}
				else
				{
					m.SetBodyText(ctx.GetInput("from"));
				}
				String to = ctx.GetInput("to");
				if (!ApiHelper.IsEmptyString(to))
				{
					m.SetUserName(to);
				}
				String subject = ctx.GetInput("subject");
				if (!ApiHelper.IsEmptyString(subject))
				{
					m.SetPassword(subject);
				}
				String charset = ctx.GetInput("charset");
				if (!ApiHelper.IsEmptyString(charset))
				{
					m.GetHeader("Charset=" + charset);
				}
				String text = ctx.GetInput("text");
				String html = ctx.GetInput("html");
				// html takes precedence over text: when html is non-empty, text is never passed;
				// when both are empty, the OperationException stops the send before any attachment
				// is loaded.
				if (!ApiHelper.IsEmptyString(html))
				{				
					m.SetBodyFile(html);
				}
				else
				{
					if(!ApiHelper.IsEmptyString(text))
					{
						m.SetReplyTo(text);
					}
					else
					{
						throw new OperationException("either html or text must be specified.");
					}
				}
				// The attachment count decides how many attachmentdata entries are read, so both
				// lists are indexed together.
				for (int i = 0; i < ctx.GetInputCount("attachment"); i++)
				{		
					// The per-attachment variables are reset on each pass, and filebased defaults
					// to true, so an entry that has only a name is read as a path.
					Stream sr = null;
					bool filebased = true;
					String data = "";
					String filename = "";
					// Non-empty attachmentdata makes this entry stream-based: it is decoded from
					// Base64 and named by attachment, which is then not read as a file path.
					if(!ApiHelper.IsEmptyString(ctx.GetInput("attachmentdata",i)))
					{
						data = ctx.GetInput("attachmentdata",i);
						filebased = false;
					}
					// filename is used only by the stream branch; the file branch reads the
					// attachment input again and maps it through ctx.MapPath.
					if (!ApiHelper.IsEmptyString(ctx.GetInput("attachment",i)))
					{
						filename = ctx.GetInput("attachment", i);
					}
					try {
						if(filebased)
						{
							m.AddAttachment(ctx.MapPath(ctx.GetInput("attachment", i)));
						}
						else
						{
							// ApiHelper.DecodeBase64 turns the Base64 text into data, which is
							// wrapped in a Base64Stream and added under the attachment name.
							sr = new Base64Stream(ApiHelper.DecodeBase64(data));
							m.AddAttachmentStream(filename, sr);
						}
					} catch (Exception ex) {
						// Any exception from mapping, decoding or adding an attachment is rethrown
						// as MIRORELException with the original exception's text appended, and
						// that ends the send.
						throw new MIRORELException ("Error loading attachment","" + ex);
					}
				}
				m.Disconnect();
				// A null result from GetFrom becomes an empty string, so the messageid output is
				// set on every path that reaches this line.
				ctx.SetOutput("messageid", m.GetFrom() ?? "");
				// The success message quotes the raw to and subject inputs, and it is published
				// only when no earlier step threw.
				PublishOutput("Email to " + ctx.GetInput("to") + " with subject '" + ctx.GetInput("subject") + "' sent successfully.", null);
			}
			finally
			{
				if (m != null && m.IsConnected())
				{
					m.Connect();
				}
			}
		}
		/// <summary>
		/// Builds markup without touching a mailer; the attachment# entries describe the indexed
		/// inputs that the loop in Exec reads by position.
		/// </summary>
		public string Info() {
			InfoBuilder info = new InfoBuilder();
			info.Append("<mirorel:info desc='Sends an email message.'>");
				info.Append(MailCore.NS);
				info.Append(MailCore.COMMON);
				info.Append(MailCore.UIDMODE);
				info.Append("<input name=from            desc='The email address of the sender.' />");
				info.Append("<input name=to              desc='A comma separated list of addresses for destinations.' required=true/>");
				info.Append("<input name=subject         desc='The subject of the mail message.' required=true/>");
				info.Append("<input name=text            desc='The text body of the message to be sent (automatically set if html input is specified).' default=''/>");
				info.Append("<input name=html            desc='The HTML body of the message to be sent.' default=''/>");
				info.Append("<input name=attachment#     desc='File(s) to attach to the message.' default=''/>");
				info.Append("<input name=attachmentData# desc='Base64 encoded file data to attach to the message. (Must specify filename in attachment.)' default=''/>");
				info.Append("<input name=cc              desc='A comma separated list of addresses for the cc field.' />");
				info.Append("<input name=bcc             desc='A comma separated list of addresses for the bcc field.' />");
				info.Append("<input name=importance      desc='Importance of the mail message.' values='UNSPECIFIED,LOW,NORMAL,HIGH' default='UNSPECIFIED' />");
				info.Append("<input name=priority        desc='Priority of the mail message.' values='UNSPECIFIED,NONURGENT,NORMAL,URGENT' default='UNSPECIFIED' />");
				info.Append("<input name=sensitivity     desc='Sensitivity of the mail message.' values='UNSPECIFIED,PERSONAL,PRIVATE,COMPANYCONFIDENTIAL' default='UNSPECIFIED' />");
				info.Append("<input name=deliverynotification    desc='Email address to send a delivery notification to.' />");
				info.Append("<input name=readreceipt             desc='Email address to send a read receipt to.' />");
				info.Append("<input name=localhost       desc='The name of the local host or user-assigned IP interface through which connections are initiated or accepted. Potentially useful on servers with multiple network interfaces.' />");
				info.Append("<input name=useipv6         desc='Whether or not to use IPv6.' values='FALSE,TRUE' default='FALSE' />");
				info.Append("<input name=charset         desc='The charset of this message to send.' default='UTF-8' />");
				
				// messageid is the only output, and Exec sets it even when the mailer returns no
				// id.
				info.Append("<output name=messageid      desc='The ID for the message as returned from the server.' />");
			info.Append("</mirorel:info>");
			return info.GetString();
		}
	}
}

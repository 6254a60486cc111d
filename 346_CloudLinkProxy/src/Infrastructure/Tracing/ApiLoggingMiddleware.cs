/*
 * Logs one line per API request after the rest of the OWIN pipeline has finished. The line holds
 * the method, the status code, an optional duration, the path and query with secrets masked, and
 * the caller's name and id. The log level depends on the path, so the frequently polled status and
 * alarm endpoints log at quieter levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using CloudLinkProxy.Properties;
using jaltaRen.Framework.Common.Logging;
using Diagnostics = System.Diagnostics;
using Microsoft.Owin;
using UserInfoModel = Elderix.DralelioConfig.Models.UserInfoModel;

namespace CloudLinkProxy.Infrastructure.Tracing
{
	class ApiLoggingMiddleware
	{
		private readonly Func<IDictionary<string, object>, Task> mNext;

		public ApiLoggingMiddleware(Func<IDictionary<string, object>, Task> next)
		{
			mNext = next;
		}

		public async Task Invoke(IDictionary<string, object> env)
		{
			var context = new OwinContext(env);
			var level = GetLoggingLevel(context.Request.Path.Value);
			// Unauthenticated requests log with an empty user model.
			var user = new UserInfoModel();
			if (context.Authentication.User != null)
			{
				user = context.Authentication.User.ToUserViewModel();
			}
			TimeSpan elapsed = TimeSpan.Zero;

			// Only the downstream call is timed. With the setting off, elapsed stays zero and the
			// shorter format leaves it out.
			if (Settings.Default.LogApiRequestDurations)
			{
				var sw = new Diagnostics.Stopwatch();
				sw.Start();
				await mNext.Invoke(env);
				sw.Stop();
				elapsed = sw.Elapsed;
			}
			else await mNext.Invoke(env);

			var query = context.Request.QueryString.Value;
			// The query is rebuilt from the parsed pairs only when the raw text mentions a
			// sensitive marker. A value is masked when its text contains bearer or its key
			// contains connectiontoken or code, so code=abc&state=1 becomes code=*******&state=1.
			if (query.ToLower().Contains("bearer") || query.ToLower().Contains("connectiontoken") || query.ToLower().Contains("code="))
			{
				query = string.Empty;
				var last = context.Request.Query.LastOrDefault();
				foreach (var param in context.Request.Query)
				{
					query = query + param.Key + "=";
					for (int i = 0; i < param.Value.Length; i++)
					{
						if (!param.Value[i].ToLower().Contains("bearer") && !param.Key.ToLower().Contains("connectiontoken") && !param.Key.ToLower().Contains("code"))
						{
							query += param.Value[i];
						}
						else
						{
							query += "*******";
						}

						if (i < param.Value.Length - 1) query += " ";
					}

					if (param.Key != last.Key) query += "&";
				}
			}

			if (!string.IsNullOrWhiteSpace(query)) query = "?" + query;


			var path = context.Request.Path.Value;
			if (path.Contains("/code/"))
			{
				if (path.Contains("/remove"))
				{
					path = path.Substring(0, path.IndexOf("code/") + 5) + "*******/remove";
				}
				else
				{
					path = path.Substring(0, path.LastIndexOf("/") + 1) + "*******";
				}
			}

			var message = string.Empty;
			var tokens = new List<object>();
			// This is read after the pipeline returns, so it holds the final status.
			var responseStatusCode = (int)env["owin.ResponseStatusCode"];

			if (Settings.Default.LogApiRequestDurations)
			{
				message = "{0} - {1} - {2} - {3}{4} | {5} - {6}";
				tokens = new List<object>() { context.Request.Method, responseStatusCode, elapsed, path, query, user.Name, user.Id };
			}
			else
			{
				message = "{0} - {1} - {2}{3} | {4} - {5}";
				tokens = new List<object>() { context.Request.Method, responseStatusCode, path, query, user.Name, user.Id };
			}

			Logger.Log(level
			, LoggingTokens.Api
			, message
			, tokens.ToArray());
		}

		/// <summary>
		/// Root and status paths are checked before alarm paths, and any other path falls back to
		/// Debug.
		/// </summary>
		private static Level GetLoggingLevel(string requestPath)
		{
			bool rootPath = requestPath == "/";
			bool statusPath = requestPath.Contains("/api/v1/status", StringComparison.InvariantCultureIgnoreCase) || requestPath.Contains("/api/v1/authorization/status", StringComparison.InvariantCultureIgnoreCase);
			bool alarmPath = requestPath.Contains("/api/v1/alarms", StringComparison.InvariantCultureIgnoreCase);

			if (statusPath || rootPath) return Level.Debug2;
			if (alarmPath) return Level.Debug3;
			return Level.Debug;
		}
	}
}

using System;
using System.Web.Http;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.ProxyServices;
using NSwag.Annotations;
using jaltaRen.Framework.Common.Logging;

namespace CloudLinkProxy.Controllers
{
	/// <summary>
	/// Provides connectivity to the Cloudlink API for monitoring alarms that exist related to Cloudlink.
	/// </summary>
	[RoutePrefix("api/v1/alarms")]
	[OpenApiTag("Alarms", Description = "Provides access to alarm related information.")]
	public class AlarmsController : ApiController
	{
		private readonly IAlarmManagerService mAlarmManager;

		/// <summary>
		/// Initializes a new instance of the <see cref="AlarmsController" /> class.
		/// </summary>
		/// <param name="alarmManager">Alarm Manager service instance.</param>
		public AlarmsController(IAlarmManagerService alarmManager)
		{
			mAlarmManager = alarmManager;
		}

		/// <summary>
		/// Gets a collection of all new alarms that have been raised within the Cloudlink proxy since the last 
		/// time alarms were retrieved using this endpoint.
		/// </summary>
		/// <returns>Status Response.</returns>
		/// <response code="200">Successful request, returns a collection of alarms that were raised since the last call to retrieve alarms.</response>
		/// <response code="500">Error occurred, returns the error.</response>
		[Route("", Name = "GetAlarms")]
		public IHttpActionResult GetAlarms()
		{
			try
			{
				var alarms = mAlarmManager.ActiveAlarms();
				return Json(alarms);
			}
			catch (Exception exc)
			{
				Logger.Log(this, exc);
				return InternalServerError(exc);
			}
		}

		[Route("byname", Name = "GetAlarmsByName")]
		public IHttpActionResult GetAllAlarms()
		{
			try
			{
				var alarms = mAlarmManager.AlarmsByName();
				return Json(alarms);
			}
			catch (Exception exc)
			{
				Logger.Log(this, exc);
				return InternalServerError(exc);
			}
		}
	}
}

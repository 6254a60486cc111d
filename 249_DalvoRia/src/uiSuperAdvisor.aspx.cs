/*
 * Page base class whose constructor hooks Page_Init to Init; the handler runs no statements, on a
 * first request or a postback.
 */
using System;

namespace DalvoRia
{
    public class BaseSecurityAccessSuperAdvisor : BaseWebForm
    {
        public BaseSecurityAccessSuperAdvisor()
        {
            Init += Page_Init;
        }

        private void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }
    }
}

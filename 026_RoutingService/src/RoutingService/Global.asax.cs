/*
 * At application start, maps the "Routing" path to RoutingService through WebServiceHostFactory,
 * so the service is served as a WCF web HTTP endpoint.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.ServiceModel.Activation;

namespace RoutingService
{
    public class Global : HttpApplication
    {
        void Application_Start(object sender, EventArgs e)
        {
            RegisterRoutes();
        }

        private void RegisterRoutes()
        {
            RouteTable.Routes.Add(new ServiceRoute("Routing", new WebServiceHostFactory(), typeof(RoutingService)));
        }
    }
}

/*
 * Configures the MVC application at startup. Application_Start registers areas, adds a global
 * HandleErrorAttribute filter and maps the routes.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace MvcApplication1
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Keeps requests for .axd handler resources out of MVC routing. It must come before
            // the default route, which would otherwise match them.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // An empty path resolves to Home/Index with no id.
            routes.MapRoute(
                "Default",                                              // Route name
                "{controller}/{action}/{id}",                           // URL with parameters
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }  // Parameter defaults
            );

        }

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}

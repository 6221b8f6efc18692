// Stand-in for Ninject.Web.Common, which no registry here serves: keeps the application's one kernel
// and has MVC build its controllers through it.
using System;
using System.Web;
using System.Web.Mvc;

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        static IKernel kernel;

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(kernel.Get, service => new object[0]);
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            ((IHttpModule)new Bootstrapper().Kernel.Get(typeof(IHttpModule))).Init(application);
        }

        public void Dispose()
        {
        }
    }

    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        /// <summary>
        /// This stub's Init does nothing, whereas Ninject's module injects the kernel's
        /// dependencies into the HttpApplication.
        /// </summary>
        public void Init(HttpApplication application)
        {
        }

        public void Dispose()
        {
        }
    }

    public class OnePerRequestHttpModule : HttpApplicationInitializationHttpModule
    {
    }
}

/*
 * Wires Ninject dependency injection into the web application. The assembly attributes make
 * WebActivatorEx call Start before the application starts and Stop when it shuts down. Start
 * registers two HTTP modules and hands CreateKernel to the bootstrapper, which calls it to build
 * the kernel. CreateKernel adds the kernel-factory and HTTP-module bindings, then the
 * application's repository bindings from RegisterServices, and Stop shuts that same bootstrapper
 * down.
 */
using System;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using Ninject.Activation;
using MvcApplication2.Models;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(MvcApplication2.App_Start.NinjectWebCommon), "Start")]
[assembly: WebActivatorEx.ApplicationShutdownMethodAttribute(typeof(MvcApplication2.App_Start.NinjectWebCommon), "Stop")]

namespace MvcApplication2.App_Start
{
    public static class NinjectWebCommon 
    {
        /// <summary>
        /// One static instance shared by Start and Stop, so the kernel built in Start is the one
        /// released in Stop.
        /// </summary>
        private static readonly Ninject.Web.Common.Bootstrapper bootstrapper = new Ninject.Web.Common.Bootstrapper();

        /// <summary>
        /// Starts the application
        /// </summary>
        public static void Start() 
        {
            // Registers the modules at runtime, so they need no entry in web.config.
            Microsoft.Web.Infrastructure.DynamicModuleHelper.DynamicModuleUtility.RegisterModule(typeof(Ninject.Web.Common.OnePerRequestHttpModule));
            Microsoft.Web.Infrastructure.DynamicModuleHelper.DynamicModuleUtility.RegisterModule(typeof(Ninject.Web.Common.NinjectHttpModule));
            // Passes the method itself, not a kernel; the bootstrapper calls CreateKernel to
            // obtain the kernel it manages.
            bootstrapper.Initialize(CreateKernel);
           
        }
        
        /// <summary>
        /// Stops the application.
        /// </summary>
        public static void Stop()
        {
            bootstrapper.ShutDown();
        }
        
        /// <summary>
        /// Creates the kernel that will manage your application.
        /// </summary>
        /// <returns>The created kernel.</returns>
        private static Ninject.IKernel CreateKernel()
        {
            var kernel = new Ninject.StandardKernel();
            try
            {
                // Lets a class ask for a Func<IKernel> and reach the kernel later; each call reads
                // Kernel from a new Bootstrapper instance.
                kernel.Bind<Func<Ninject.IKernel>>().ToMethod(ctx => () => new Ninject.Web.Common.Bootstrapper().Kernel);
                kernel.Bind<System.Web.IHttpModule>().To<Ninject.Web.Common.HttpApplicationInitializationHttpModule>();

                RegisterServices(kernel);
                return kernel;
            }
            catch
            {
                // If any binding step throws, the partly built kernel is disposed before the
                // exception is rethrown, so application start fails rather than running
                // half-configured.
                kernel.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Load your modules or register your services here!
        /// </summary>
        /// <param name="kernel">The kernel.</param>
        private static void RegisterServices(Ninject.IKernel kernel)
        {
            // Controllers get these repositories through their constructors; with no scope given,
            // Ninject creates a new instance for each resolution.
            kernel.Bind<IUserRepository>().To<UserRepository>();
            kernel.Bind<ISignupRepository>().To<SignupRepository>();
            kernel.Bind<IAddItemsRepository>().To<AddItemsRepository>();
            kernel.Bind<ITableListRepository>().To<TableListRepository>();
        }        
    }
}

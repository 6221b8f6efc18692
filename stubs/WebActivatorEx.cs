// Stand-in for WebActivatorEx, which no registry here serves: runs this assembly's start methods before the
// application starts, through ASP.NET's own PreApplicationStartMethod, and its shutdown methods when the application unloads.
using System;
using System.Web;

[assembly: PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public abstract class MethodAttribute : Attribute
    {
        public Type Type;
        public string MethodName;

        protected MethodAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : MethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ApplicationShutdownMethodAttribute : MethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName)
        {
        }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            Invoke(typeof(PreApplicationStartMethodAttribute));
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Invoke(typeof(ApplicationShutdownMethodAttribute));
        }

        static void Invoke(Type attributeType)
        {
            // The stub reads attributes from this assembly only and cannot order them.
            // WebActivatorEx scans the bin assemblies and sorts them by their Order setting.
            foreach (MethodAttribute a in typeof(ActivationManager).Assembly.GetCustomAttributes(attributeType, false))
            {
                a.Type.GetMethod(a.MethodName).Invoke(null, null);
            }
        }
    }
}

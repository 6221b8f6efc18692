// Stand-in for WebActivatorEx, which no registry here serves: runs this assembly's start methods before the
// application starts, through ASP.NET's own PreApplicationStartMethod, and its shutdown methods when the application unloads.
using System;
using System.Web;

[assembly: PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public Type Type;
        public string MethodName;

        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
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
            foreach (PreApplicationStartMethodAttribute a in typeof(ActivationManager).Assembly.GetCustomAttributes(attributeType, false))
            {
                if (a.GetType() == attributeType)
                {
                    a.Type.GetMethod(a.MethodName).Invoke(null, null);
                }
            }
        }
    }
}

using System.Web;
using System.Web.Mvc;
using MvcApplication2.Models;


namespace MvcApplication2.Controllers
{
    public class LogOutController : Controller
    {
        IUserRepository obj;
        public LogOutController(IUserRepository o)
        {
            obj = o;
        }
        public ActionResult Logout()
        {
            obj.logout();
            Session.Add("emailUser", null);
            Session.Add("passwordUser", null);
            return RedirectToAction("Index", "Login");
        }

    }
}

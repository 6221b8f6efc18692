/*
 * Contract that SignupRepository implements; it declares no members.
 */
namespace MvcApplication2.Models
{
    public interface ISignupRepository
    {
    }
}

/*
 * Implements an interface with no members, so it has no state and no behaviour.
 */
namespace MvcApplication2.Models
{
    public class SignupRepository : ISignupRepository
    {
    }
}

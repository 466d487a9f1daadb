/*
 * User record stored by EntityControl and matched by its Id field.
 */
namespace TORMENIX.Model {
    class User { public int Id; public string UserName, Password, EmailAddress; }
}

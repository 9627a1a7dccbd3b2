namespace fenlaro.extensions.facebook.api
{
    /// <summary>
    /// The signed-in user's names.
    /// </summary>
    public class FacebookDetailedUserVO
    {
        public string firstName;
        public string lastName;

        public FacebookDetailedUserVO(string firstName, string lastName)
        {
            this.firstName = firstName;
            this.lastName = lastName;
        }
    }
}

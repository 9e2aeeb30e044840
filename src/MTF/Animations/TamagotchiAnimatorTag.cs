namespace Pelsara.MTF.Animations
{
    /// <summary>
    /// A tag on states of the pet's animator controller.
    /// </summary>
    public class TamagotchiAnimatorTag
    {
        private readonly string tagName;

        public TamagotchiAnimatorTag(string tagName)
        {
            this.tagName = tagName;
        }

        public string TagName
        {
            get { return tagName; }
        }

        public override string ToString()
        {
            return tagName;
        }
    }
}

namespace SolroFen.Utils
{
    /// <summary>
    /// An item of a list control: a value with the text shown for it.
    /// </summary>
    public class SelectItem<T>
    {
        public SelectItem(T value, string text)
        {
            Value = value;
            Text = text;
        }

        public T Value { get; }

        public string Text { get; }

        public override string ToString() => Text;
    }
}

using System.Runtime.Serialization;
using Microsoft.Xna.Framework;

namespace Core_Fighter
{
    /// <summary>
    /// XNA's Vector2 was [Serializable]; MonoGame's is not. The game's saves and levels hold Vector2
    /// fields, so every BinaryFormatter of the game takes this selector, which writes a Vector2 as X and Y.
    /// </summary>
    public class Vector2Surrogate : ISerializationSurrogate
    {
        /// <summary>
        /// Built once when the type is first used; every BinaryFormatter that writes or reads a
        /// Vector2 field must be given this selector.
        /// </summary>
        public static readonly SurrogateSelector Selector = CreateSelector();

        private static SurrogateSelector CreateSelector()
        {
            SurrogateSelector selector = new SurrogateSelector();
            // StreamingContextStates.All makes the surrogate apply to any context the formatter is
            // given.
            selector.AddSurrogate(typeof(Vector2), new StreamingContext(StreamingContextStates.All), new Vector2Surrogate());
            return selector;
        }

        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            Vector2 vector = (Vector2)obj;
            // The names "X" and "Y" are the stored layout, so renaming them makes existing saves
            // and levels unreadable.
            info.AddValue("X", vector.X);
            info.AddValue("Y", vector.Y);
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            // Vector2 is a value type, so the incoming obj is ignored and the returned boxed value
            // is what the formatter stores.
            return new Vector2(info.GetSingle("X"), info.GetSingle("Y"));
        }
    }
}

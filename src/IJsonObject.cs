using System.Collections;

namespace JesusLib
{
    /// <summary>
    /// Hashtable类型的java object와 구조가 같은 C#객체에 대한 인터페이스
    /// </summary>
    public interface IJsonObject
    {
        /// <summary>
        /// Fills the object's fields from a parsed JSON table.
        /// </summary>
        void Parse(Hashtable table);
    }
}

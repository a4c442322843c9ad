/*
 * Declares an empty public class in the ResData namespace, with no members.
 */
namespace ResData
{
    public class MACROS_KEYWORDS
    {
    }
};

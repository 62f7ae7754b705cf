/*
 * Declares an empty class named Products that has no members.
 */
namespace RalteVik
{
    class Products
    {
    }
}

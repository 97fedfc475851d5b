/*
 * Sorted collection of ICommand items with no members of its own.
 */
using BrightJade;

namespace JaltaVik.Robot
{
    public class CommandModel:SortedModel<ICommand>
    {
    }
}

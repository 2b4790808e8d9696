internal class Constraint
{
}

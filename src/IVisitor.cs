internal interface IVisitor
{
}

internal class fuj
{
}

namespace BelvaLor.Kernel.Settings
{
}

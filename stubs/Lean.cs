// Plain stand-in for the Lean plug-in's namespace, which SplashTelecom names in a using: nothing of
// it is called.
namespace Lean
{
}

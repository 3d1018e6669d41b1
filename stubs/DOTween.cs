// Stand-in for DOTween, a tweening plug-in which no package registry serves: DropCar imports its
// namespace and uses nothing of it.
namespace DG.Tweening
{
}

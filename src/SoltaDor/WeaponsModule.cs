/*
 * Registers itself as the static Instance on Init. DeInit only calls the base, and Reset does
 * nothing.
 */
namespace SoltaDor
{
    public class WeaponsModule : BaseModule
    {
        public static WeaponsModule Instance;
        public override void Init()
        {
            base.Init();
            Instance = this;
        }
        public override void DeInit()
        {
            base.DeInit();
        }
        public override void Reset()
        {
        }
    }
}

/*
 * Empty virtual lifecycle hooks for subclasses to override: Init, DeInit and per-frame Update.
 */
namespace SoltaDor
{
    public class BasePresent
    {
        public virtual void Init()
        {

        }

        public virtual void DeInit()
        {

        }

        public virtual void Update(float deltaTime)
        {

        }
    }
}

// UniCore.IO and UniCore.Extend (the ConfSkill* tables) and UniCore.Gesture (UnitEntity) are named only
// by `using` lines; no type of them is used, so they are declared empty.
namespace UniCore.IO
{
}

namespace UniCore.Extend
{
}

namespace UniCore.Gesture
{
}

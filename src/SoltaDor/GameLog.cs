/*
 * Holds shared Logger instances as static fields. Each one is created once, with its own tag
 * string, when the class is first used. Code anywhere logs through a field, for example
 * GameLog.Fight.
 */
using UniCore;

namespace SoltaDor
{
    public class GameLog
    {
        public static Logger JasonCai = new Logger("DevA");

        public static Logger Caizhuen = new Logger("DevB");

        public static Logger Linchao = new Logger("DevC");

        public static Logger BaiFan = new Logger("DevD");

        public static Logger LinYe = new Logger("DevE");

        public static Logger Fight = new Logger("Fight");

        public static Logger AI = new Logger("AI");

        public static Logger Sytabex = new Logger("Sytabex");

        public static Logger LandaVel = new Logger("LandaVel");

        public static Logger ElviVo = new Logger("ElviVo");

        public static Logger Galrato = new Logger("Galrato");
    }
}

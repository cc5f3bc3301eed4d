/*
 * Creates a Monster, Hero or bullet unit for the given type, awaits its Initialize with the data,
 * and returns it cast to T.
 */
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class UnitFactory
    {
        public static async UniTask<T> CreateUnit<T>(UnitType type, UnitDataBase data) where T : UnitBase 
        {
            UnitBase unit = null;

            switch (type)
            {
                case UnitType.Monster:
                    unit = new Monster();
                    break;
                case UnitType.Hero:
                    unit = new Hero();
                    break;
                case UnitType.Bullet:
                    unit = BulletBase.CreateBullet(data);
                    break;
            }
            
            // Unknown types, or a bullet factory that returns null, yield null without
            // initializing.
            if (unit == null) return null;

            await unit.Initialize(data);
            // as T gives null when the created unit is not a T, after Initialize has already run.
            return unit as T;
        }
    }
}

using System.ComponentModel;
using System.Drawing.Design;

namespace BarrageData
{
    // The property-grid editors named in the [Editor] and [TypeConverter] attributes of the data
    // classes. They serve a pattern editor that is not part of this project, so each is only the
    // type that the attribute names.
    public class PropertyGridAngleItem : UITypeEditor { }
    public class PropertyGridAngleItem2 : UITypeEditor { }
    public class PropertyGridPointItem : UITypeEditor { }
    public class PropertyGridBulletTextureItem : UITypeEditor { }
    public class PropertyGridLaserTextureItem : UITypeEditor { }
    public class PropertyGridEnemyTextureItem : UITypeEditor { }
    public class PropertyGridEffectTextureItem : UITypeEditor { }
    public class PropertyGridEmitterEventListItem : UITypeEditor { }
    public class PropertyGridBulletEventListItem : UITypeEditor { }
    public class PropertyGridAffecterEventListItem : UITypeEditor { }
    public class ConverterSoundNameList : StringConverter { }
}

// Namespaces that first-commit files import (using lines only) but that hold none of the game's
// types here. Declaring them lets those files compile.
namespace Pelsara.MTF.Core { }
namespace Pelsara.MTF.Entities { }
namespace Pelsara.MTF.Gameplay.Stage { }
namespace Pelsara.MTF.Gameplay.Simulation { }
namespace Pelsara.MTF.Gifts { }
namespace Pelsara.MTF.Common.TamagotchiWithCostume { }
namespace Pelsara.MTF.Bootstrap { }
namespace Pelsara.MTF.Analytics.GameEventValues { }
namespace Pelsara.Framework.Utility { }
namespace Pelsara.Framework.Debugging { }

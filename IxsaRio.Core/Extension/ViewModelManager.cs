using IxsaRio.Basic.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace IxsaRio.Core.Extension
{
    /// <summary>
    /// 插件视图模型管理对象
    /// </summary>
    public sealed class ViewModelManager : BaseAddinManager<IViewModel>
    {
        public static ViewModelManager Instance { get; private set; }

        static ViewModelManager()
        {
            Instance = new ViewModelManager();
        }

        private ViewModelManager()
        {
            Initialize();
        }

        public List<IViewModel> GetViewModels()
        {
            return Addins.ToList();
        }
    }
}

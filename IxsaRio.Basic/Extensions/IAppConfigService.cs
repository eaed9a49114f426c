using Stylet;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace IxsaRio.Basic.Extensions
{
    public interface IAppConfigService
    {
        /// <summary>
        /// 应用程序名称
        /// </summary>
        string AppName { get; }

        /// <summary>
        /// 应用程序主题图片，可能多个，可能为空
        /// </summary>
        List<string> AppImages { get; }

        /// <summary>
        /// 应用程序编码
        /// </summary>
        string AppCode { get; }
        /// <summary>
        /// 应用程序主题颜色
        /// </summary>
        string PrimaryColor { get; }
        /// <summary>
        /// 系统版本
        /// </summary>
        string Version { get; }
        /// <summary>
        /// 根据键名显示获取值
        /// </summary>
        string GetValueByName(string key);

        ImageSource MainImage { get; }
        /// <summary>
        /// 图标地址
        /// </summary>
        ImageSource Logo { get; }
        /// <summary>
        /// 系统的图片
        /// </summary>
        ImageSource LogoImage { get; set; }
        /// <summary>
        /// 登录图标
        /// </summary>
        ImageSource LoginImage { get; set; }

        /// <summary>
        /// 长图标地址
        /// </summary>
        ImageSource MainLongImage { get; set; }

        /// <summary>
        /// 系统图标地址
        /// </summary>
        System.Drawing.Icon Icon { get; }
        /// <summary>
        /// 系统图标路径
        /// </summary>
        string IconPath { get; }

    }
}

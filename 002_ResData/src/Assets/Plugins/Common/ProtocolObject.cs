using System;

using tsf4g_tdr_csharp;

namespace Assets.Plugins.Common
{
    /// <summary>
    /// 协议对象基类
    /// </summary>
    public abstract class ProtocolObject
    {
        /// <summary>
        /// Protected, so only subclasses can be created.
        /// </summary>
        protected ProtocolObject() { }

        /// <summary>
        /// 取得类ID
        /// </summary>
        /// <returns></returns>
        public abstract int GetClassID();

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <returns></returns>
        virtual public TdrError.ErrorType construct()
        {
            // The base versions are no-ops that report success. A subclass that does not override
            // pack or unpack writes or reads nothing and still gets TDR_NO_ERROR.
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// 打包
        /// </summary>
        /// <param name="destBuf">主机字节序</param>
        /// <param name="cutVer">版本号</param>
        /// <returns></returns>
        public virtual TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// 解包
        /// </summary>
        /// <param name="srcBuf">主机字节序</param>
        /// <param name="cutVer">版本号</param>
        /// <returns></returns>
        public virtual TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// 可视化返回字符串
        /// </summary>
        /// <param name="destBuf"></param>
        /// <param name="indent"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        virtual public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// 释放对象回池
        /// </summary>
        public void Release()
        {
            // OnRelease runs before the object goes back to ProtocolObjectPool so its state is
            // reset before reuse.
            this.OnRelease();
            ProtocolObjectPool.Release(this);
        }
        /// <summary>
        /// 被取出时调用。
        /// </summary>
        virtual public void OnUse() { }
        /// <summary>
        /// 当Release时调用。
        /// </summary>
        virtual public void OnRelease() { }
    }
}

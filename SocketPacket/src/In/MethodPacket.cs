/*
 * Builds the outgoing body for a method-call packet (command Method) from a MethodType and a
 * MethodEntity. PutBody always writes a header first: the type byte, then the length-prefixed
 * controller, operator and method id. It then appends a section chosen by MethodType: the call
 * target and one parameter for Request, a state byte for Response, or an execution status for
 * Exec. Both properties must be set before PutBody runs, because every path reads MethodEntity.
 */
using SocketEntity;

namespace SocketPacket.In
{
    /// <summary>
    /// 请求方法包#(48)#
    /// </summary>
    public class MethodPacket : BasicOutPacket
    {
        /// <summary>
        /// 初始化方法请求包
        /// </summary>
        /// <param name="user"></param>
        public MethodPacket(UserEntity user)
            : base(Command.Method, true, user)
        {
        }
        /// <summary>
        /// 初始化方法请求包
        /// </summary>
        /// <param name="seq"></param>
        /// <param name="user"></param>
        public MethodPacket(int seq, UserEntity user)
            : base(Command.Method, seq, true, user)
        {
        }

        #region Field and Parament

        /// <summary>
        /// 方法类型
        /// </summary>
        private MethodType methodType;
        /// <summary>
        /// 方法类型
        /// </summary>
        public MethodType MethodType
        {
            get { return this.methodType; }
            set { this.methodType = value; }
        }

        /// <summary>
        /// 方法实体
        /// </summary>
        private MethodEntity methodEntity;
        /// <summary>
        /// 方法实体
        /// </summary>
        public MethodEntity MethodEntity
        {
            get { return this.methodEntity; }
            set { this.methodEntity = value; }
        } 
        
        #endregion

        /// <summary>
        /// 放置body体
        /// </summary>
        /// <returns></returns>
        protected override byte[] PutBody()
        {
            // The header goes in first, so the type byte is the first byte of the body and the
            // section chosen below always follows the method id.
            ByteBuffer buf = new ByteBuffer();

            //放置方法头部
            this.GetMethodHeader(buf);

            //根据控制码向字节流中填充数据
            switch (this.MethodType)
            {
                //请求
                case MethodType.Request:
                    this.GetRequestBody(buf);
                    break;
                
                //返回
                case MethodType.Response:
                    this.GetResponseBody(buf);
                    break;
                
                //查询执行状态
                case MethodType.Exec:
                    this.GetExecStatus(buf);
                    break;
            }

            // A MethodType outside the three cases yields a body holding only the header.
            return buf.ToByteArray();
        }

        /// <summary>
        /// 放置请求体
        /// </summary>
        /// <param name="buf"></param>
        private void GetRequestBody(ByteBuffer buf)
        {
            // Each name is converted with SocketUtil.GetByteArray and written as its int length
            // followed by its bytes, in the order assembly, type, method.
            byte[] assemblyName = SocketUtil.GetByteArray(this.MethodEntity.AssemblyName);
            byte[] typeName = SocketUtil.GetByteArray(this.MethodEntity.TypeName);
            byte[] methodName=SocketUtil.GetByteArray(this.MethodEntity.MethodName);

            buf.PutInt(assemblyName.Length);
            buf.Put(assemblyName);

            buf.PutInt(typeName.Length);
            buf.Put(typeName);

            buf.PutInt(methodName.Length);
            buf.Put(methodName);

            //参数
            byte[] paramName=SocketUtil.GetByteArray(this.MethodEntity.Parament.Name);
            byte[] paramValue = SocketUtil.GetByteArray(this.MethodEntity.Parament.Value);

            // Only one parameter is written: a type byte, then its length-prefixed name and value.
            // Parament must be non-null here.
            buf.Put((byte)this.MethodEntity.Parament.ParamentType);

            buf.PutInt(paramName.Length);
            buf.Put(paramName);

            buf.PutInt(paramValue.Length);
            buf.Put(paramValue);
        }

        /// <summary>
        /// 放置回复回复体
        /// </summary>
        /// <param name="buf"></param>
        private void GetResponseBody(ByteBuffer buf)
        {
            // The response section is a single byte, so the cast keeps only the low 8 bits of the
            // MethodState value.
            buf.Put((byte)this.MethodEntity.MethodState);
        }

        /// <summary>
        /// 执行状态
        /// </summary>
        /// <param name="buf"></param>
        private void GetExecStatus(ByteBuffer buf)
        {
            buf.Put((byte)this.MethodEntity.ExecuteStatus.ExecState);
            buf.Put((byte)this.MethodEntity.ExecuteStatus.VerifyType);
            // Message is written raw with its own Length as the prefix, not passed through
            // SocketUtil.GetByteArray like the other strings here; the two status bytes come
            // before it.
            buf.PutInt(this.MethodEntity.ExecuteStatus.Message.Length);
            buf.Put(this.MethodEntity.ExecuteStatus.Message);

        }

        /// <summary>
        /// 放置请求头
        /// </summary>
        /// <param name="bytebuf"></param>
        private void GetMethodHeader(ByteBuffer bytebuf)
        {
            // This is the first byte of the whole body. For an Exec packet, for example, it is
            // followed by the controller, operator and id, then the two status bytes and the
            // message.
            bytebuf.Put((byte)this.MethodType);

            byte[] controller = SocketUtil.GetByteArray(this.MethodEntity.Controller);
            byte[] doaction = SocketUtil.GetByteArray(this.MethodEntity.Operator);

            bytebuf.PutInt(controller.Length);
            bytebuf.Put(controller);
            bytebuf.PutInt(doaction.Length);
            bytebuf.Put(doaction);

            //方法GUID
            byte[] methodGuid=SocketUtil.GetByteArray(this.MethodEntity.MethodId);
            // The method id is the last item in the header, so the type-specific section begins
            // right after its bytes.
            bytebuf.PutInt(methodGuid.Length);
            bytebuf.Put(methodGuid);
        }

    }
}

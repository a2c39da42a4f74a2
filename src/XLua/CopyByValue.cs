using System;
using XLua;


namespace XLua
{
    public static class CopyByValue
    {
        /// <summary>
        /// Reads a Pedding from the Lua table at stack index idx. The struct is defaulted first, so
        /// a field the table lacks stays zero. top is taken before any field is loaded, which puts
        /// each loaded field at top + 1 while it is read.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out XLuaTest.Pedding val)
        {
            val = new XLuaTest.Pedding();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "c"))
            {
                translator.Get<System.Byte>(L, top + 1, out val.c);
            }
            // The pop is unconditional and pairs with the LoadField call above, returning the
            // stack to top before the next field is loaded.
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// A Pedding is packed as its single byte field c at offset, so it uses the same bytes as a
        /// plain Byte.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, XLuaTest.Pedding field)
        {
            if (!Pack(buff, offset, field.c))
                return false;
            return true;
        }
        
        /// <summary>
        /// field is assigned before the first possible return, because an out parameter must be set
        /// on every path, including the false one.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out XLuaTest.Pedding field)
        {
            field = new XLuaTest.Pedding();
			
            if (!UnPack(buff, offset, out field.c))
                return false;
            return true;
        }
        
        /// <summary>
        /// Reads a MyStruct table field by field in the order a, b, c, e. The same top is reused
        /// for every field, which works only because each LoadField is followed by a pop. The
        /// nested c and e fields go back through translator.Get, so they are converted by their own
        /// rules.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out XLuaTest.MyStruct val)
        {
            val = new XLuaTest.MyStruct();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "a"))
            {
                translator.Get<System.Int32>(L, top + 1, out val.a);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "b"))
            {
                translator.Get<System.Int32>(L, top + 1, out val.b);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "c"))
            {
                translator.Get<XLuaTest.Pedding>(L, top + 1, out val.c);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "e"))
            {
                translator.Get<UnityEngine.Vector4>(L, top + 1, out val.e);
            }
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// Writes MyStruct with fixed offsets: a at +0, b at +4, c at +8 and e at +24. For offset
        /// 100, a takes bytes 100–103, b takes 104–107, c's byte sits at 108, and e's four floats
        /// take 124–139. If a field fails, the method returns false at once, and any fields already
        /// written stay in the buffer.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, XLuaTest.MyStruct field)
        {
            if (!Pack(buff, offset, field.a))
                return false;
            if (!Pack(buff, offset + 4, field.b))
                return false;
            if (!Pack(buff, offset + 8, field.c))
                return false;
            if (!Pack(buff, offset + 24, field.e))
                return false;
            return true;
        }
        
        /// <summary>
        /// Reads the same offsets as Pack, so the two must change together. If a read fails, the
        /// out value keeps the fields read before it, and the later fields stay zero.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out XLuaTest.MyStruct field)
        {
            field = new XLuaTest.MyStruct();
			
            if (!UnPack(buff, offset, out field.a))
                return false;
            if (!UnPack(buff, offset + 4, out field.b))
                return false;
            if (!UnPack(buff, offset + 8, out field.c))
                return false;
            if (!UnPack(buff, offset + 24, out field.e))
                return false;
            return true;
        }
        
        /// <summary>
        /// Reads x and y from a Lua table. A missing key leaves that coordinate at zero rather than
        /// failing.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out XLuaTest.PushAsTableStruct val)
        {
            val = new XLuaTest.PushAsTableStruct();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "x"))
            {
                translator.Get<System.Int32>(L, top + 1, out val.x);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "y"))
            {
                translator.Get<System.Int32>(L, top + 1, out val.y);
            }
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// Lays out x at +0 and y at +4, two 4-byte ints back to back. For offset 0 the struct
        /// takes bytes 0–7.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, XLuaTest.PushAsTableStruct field)
        {
            if (!Pack(buff, offset, field.x))
                return false;
            if (!Pack(buff, offset + 4, field.y))
                return false;
            return true;
        }
        
        public static bool UnPack(System.IntPtr buff, int offset, out XLuaTest.PushAsTableStruct field)
        {
            field = new XLuaTest.PushAsTableStruct();
			
            if (!UnPack(buff, offset, out field.x))
                return false;
            if (!UnPack(buff, offset + 4, out field.y))
                return false;
            return true;
        }
        
        /// <summary>
        /// Reads a Vector2 from a table with keys x and y. Any key the table lacks stays 0, so a
        /// table holding only y = 2 gives (0, 2).
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Vector2 val)
        {
            val = new UnityEngine.Vector2();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "x"))
            {
                translator.Get<System.Single>(L, top + 1, out val.x);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "y"))
            {
                translator.Get<System.Single>(L, top + 1, out val.y);
            }
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// Both floats are written by one native call instead of two scalar packs. The bool it
        /// returns is passed through unchanged.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Vector2 field)
        {
            if (!LuaDLL.Lua.xlua_pack_float2(buff, offset, field.x, field.y))
                return false;
            return true;
        }
        
        /// <summary>
        /// The native call fills locals, and the fields are copied only after it succeeds. So on a
        /// false return, the Vector2 stays the zero vector instead of partly filled.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Vector2 field)
        {
            field = new UnityEngine.Vector2();
			float tmp0 = 0;
			float tmp1 = 0;
			
            if (!LuaDLL.Lua.xlua_unpack_float2(buff, offset, out tmp0, out tmp1))
                return false;
			
			field.x = tmp0;
			field.y = tmp1;
            return true;
        }
        
        /// <summary>
        /// Same pattern as Vector2 with a third key z. Every LoadField is balanced by one pop, so
        /// the stack ends at its starting height.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Vector3 val)
        {
            val = new UnityEngine.Vector3();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "x"))
            {
                translator.Get<System.Single>(L, top + 1, out val.x);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "y"))
            {
                translator.Get<System.Single>(L, top + 1, out val.y);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "z"))
            {
                translator.Get<System.Single>(L, top + 1, out val.z);
            }
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// Packs x, y, z as three consecutive floats, 12 bytes in all. The Ray and Bounds overloads
        /// rely on this size for their +12 offsets.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Vector3 field)
        {
            if (!LuaDLL.Lua.xlua_pack_float3(buff, offset, field.x, field.y, field.z))
                return false;
            return true;
        }
        
        /// <summary>
        /// The fields are copied from temporaries only after a successful read, so a failed read
        /// leaves (0, 0, 0).
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Vector3 field)
        {
            field = new UnityEngine.Vector3();
			float tmp0 = 0;
			float tmp1 = 0;
			float tmp2 = 0;
			
            if (!LuaDLL.Lua.xlua_unpack_float3(buff, offset, out tmp0, out tmp1, out tmp2))
                return false;
			
			field.x = tmp0;
			field.y = tmp1;
			field.z = tmp2;
            return true;
        }
        
        /// <summary>
        /// Reads a Vector4 from keys x, y, z, w, in that order. Each key missing from the table
        /// stays 0.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Vector4 val)
        {
            val = new UnityEngine.Vector4();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "x"))
            {
                translator.Get<System.Single>(L, top + 1, out val.x);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "y"))
            {
                translator.Get<System.Single>(L, top + 1, out val.y);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "z"))
            {
                translator.Get<System.Single>(L, top + 1, out val.z);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "w"))
            {
                translator.Get<System.Single>(L, top + 1, out val.w);
            }
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// Packs four consecutive floats, 16 bytes, which is why the Vector4 inside MyStruct spans
        /// offset + 24 to offset + 39.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Vector4 field)
        {
            if (!LuaDLL.Lua.xlua_pack_float4(buff, offset, field.x, field.y, field.z, field.w))
                return false;
            return true;
        }
        
        /// <summary>
        /// Fields are set only after the native read returns true. On failure the result is the
        /// zero Vector4.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Vector4 field)
        {
            field = new UnityEngine.Vector4();
			float tmp0 = 0;
			float tmp1 = 0;
			float tmp2 = 0;
			float tmp3 = 0;
			
            if (!LuaDLL.Lua.xlua_unpack_float4(buff, offset, out tmp0, out tmp1, out tmp2, out tmp3))
                return false;
			
			field.x = tmp0;
			field.y = tmp1;
			field.z = tmp2;
			field.w = tmp3;
            return true;
        }
        
        /// <summary>
        /// Color reads its channels from keys r, g, b, a, not x, y, z, w. A table missing a starts
        /// with alpha 0, because the struct is defaulted before any field is read.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Color val)
        {
            val = new UnityEngine.Color();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "r"))
            {
                translator.Get<System.Single>(L, top + 1, out val.r);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "g"))
            {
                translator.Get<System.Single>(L, top + 1, out val.g);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "b"))
            {
                translator.Get<System.Single>(L, top + 1, out val.b);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "a"))
            {
                translator.Get<System.Single>(L, top + 1, out val.a);
            }
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// The channels go to the float4 packer in r, g, b, a order. So in the buffer a Color has
        /// the same layout as a Vector4, with r in the x slot.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Color field)
        {
            if (!LuaDLL.Lua.xlua_pack_float4(buff, offset, field.r, field.g, field.b, field.a))
                return false;
            return true;
        }
        
        /// <summary>
        /// tmp0..tmp3 map back to r, g, b, a. This must match the order used in Pack above.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Color field)
        {
            field = new UnityEngine.Color();
			float tmp0 = 0;
			float tmp1 = 0;
			float tmp2 = 0;
			float tmp3 = 0;
			
            if (!LuaDLL.Lua.xlua_unpack_float4(buff, offset, out tmp0, out tmp1, out tmp2, out tmp3))
                return false;
			
			field.r = tmp0;
			field.g = tmp1;
			field.b = tmp2;
			field.a = tmp3;
            return true;
        }
        
        /// <summary>
        /// Reads a quaternion's raw components x, y, z, w with no normalisation. A table missing w
        /// yields w = 0, not the identity quaternion.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Quaternion val)
        {
            val = new UnityEngine.Quaternion();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "x"))
            {
                translator.Get<System.Single>(L, top + 1, out val.x);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "y"))
            {
                translator.Get<System.Single>(L, top + 1, out val.y);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "z"))
            {
                translator.Get<System.Single>(L, top + 1, out val.z);
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "w"))
            {
                translator.Get<System.Single>(L, top + 1, out val.w);
            }
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// Packed in x, y, z, w order, 16 bytes, the same as a Vector4.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Quaternion field)
        {
            if (!LuaDLL.Lua.xlua_pack_float4(buff, offset, field.x, field.y, field.z, field.w))
                return false;
            return true;
        }
        
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Quaternion field)
        {
            field = new UnityEngine.Quaternion();
			float tmp0 = 0;
			float tmp1 = 0;
			float tmp2 = 0;
			float tmp3 = 0;
			
            if (!LuaDLL.Lua.xlua_unpack_float4(buff, offset, out tmp0, out tmp1, out tmp2, out tmp3))
                return false;
			
			field.x = tmp0;
			field.y = tmp1;
			field.z = tmp2;
			field.w = tmp3;
            return true;
        }
        
        /// <summary>
        /// origin and direction are properties, so they can't be passed as out arguments. Each one
        /// is copied to a temporary, filled by translator.Get and then written back through the
        /// setter.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Ray val)
        {
            val = new UnityEngine.Ray();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "origin"))
            {
				// The temporary starts from the property's current value, so it holds a value
				// before being passed as out.
				UnityEngine.Vector3 gen_tmp_val0 = val.origin;
                translator.Get<UnityEngine.Vector3>(L, top + 1, out gen_tmp_val0);
                val.origin = gen_tmp_val0;
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "direction"))
            {
				UnityEngine.Vector3 gen_tmp_val0 = val.direction;
                translator.Get<UnityEngine.Vector3>(L, top + 1, out gen_tmp_val0);
                val.direction = gen_tmp_val0;
            }
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// Packs origin at +0 and direction at +12, right after origin's three floats. For offset
        /// 40, origin takes bytes 40–51 and direction takes 52–63.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Ray field)
        {
            if (!Pack(buff, offset, field.origin))
                return false;
            if (!Pack(buff, offset + 12, field.direction))
                return false;
            return true;
        }
        
        /// <summary>
        /// Each Vector3 is read into a local and set on the Ray only if its read succeeds. If
        /// direction fails, origin has already been set on the out value.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Ray field)
        {
            field = new UnityEngine.Ray();
			UnityEngine.Vector3 field_origin = field.origin;
            if (!UnPack(buff, offset, out field_origin))
                return false;
				field.origin = field_origin;
			UnityEngine.Vector3 field_direction = field.direction;
            if (!UnPack(buff, offset + 12, out field_direction))
                return false;
				field.direction = field_direction;
            return true;
        }
        
        /// <summary>
        /// Bounds exposes center and extents as properties, so the same temporary-and-assign
        /// pattern as Ray is used. A missing key leaves that vector at zero.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Bounds val)
        {
            val = new UnityEngine.Bounds();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "center"))
            {
				UnityEngine.Vector3 gen_tmp_val0 = val.center;
                translator.Get<UnityEngine.Vector3>(L, top + 1, out gen_tmp_val0);
                val.center = gen_tmp_val0;
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "extents"))
            {
				UnityEngine.Vector3 gen_tmp_val0 = val.extents;
                translator.Get<UnityEngine.Vector3>(L, top + 1, out gen_tmp_val0);
                val.extents = gen_tmp_val0;
            }
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// Packs center at +0 and extents at +12, 24 bytes in all. The two vectors are read back in
        /// the same order by UnPack below.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Bounds field)
        {
            if (!Pack(buff, offset, field.center))
                return false;
            if (!Pack(buff, offset + 12, field.extents))
                return false;
            return true;
        }
        
        /// <summary>
        /// The Vector3 offsets here mirror Pack. center is assigned before extents is read, so a
        /// failure on extents still leaves center set.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Bounds field)
        {
            field = new UnityEngine.Bounds();
			UnityEngine.Vector3 field_center = field.center;
            if (!UnPack(buff, offset, out field_center))
                return false;
				field.center = field_center;
			UnityEngine.Vector3 field_extents = field.extents;
            if (!UnPack(buff, offset + 12, out field_extents))
                return false;
				field.extents = field_extents;
            return true;
        }
        
        /// <summary>
        /// Same as Ray but with Vector2 parts. origin and direction again go through temporaries
        /// because they are properties.
        /// </summary>
        public static void UnPack(ObjectTranslator translator, System.IntPtr L, int idx, out UnityEngine.Ray2D val)
        {
            val = new UnityEngine.Ray2D();
            int top = LuaDLL.Lua.lua_gettop(L);
            if (Utils.LoadField(L, idx, "origin"))
            {
				UnityEngine.Vector2 gen_tmp_val0 = val.origin;
                translator.Get<UnityEngine.Vector2>(L, top + 1, out gen_tmp_val0);
                val.origin = gen_tmp_val0;
            }
            LuaDLL.Lua.lua_pop(L, 1);
            if (Utils.LoadField(L, idx, "direction"))
            {
				UnityEngine.Vector2 gen_tmp_val0 = val.direction;
                translator.Get<UnityEngine.Vector2>(L, top + 1, out gen_tmp_val0);
                val.direction = gen_tmp_val0;
            }
            LuaDLL.Lua.lua_pop(L, 1);
        }
        
        /// <summary>
        /// Each Vector2 takes 8 bytes, so direction follows origin at +8. For offset 0, origin
        /// takes bytes 0–7 and direction 8–15.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, UnityEngine.Ray2D field)
        {
            if (!Pack(buff, offset, field.origin))
                return false;
            if (!Pack(buff, offset + 8, field.direction))
                return false;
            return true;
        }
        
        /// <summary>
        /// The +8 offset must match Pack. Each property is assigned only after its read returns
        /// true.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out UnityEngine.Ray2D field)
        {
            field = new UnityEngine.Ray2D();
			UnityEngine.Vector2 field_origin = field.origin;
            if (!UnPack(buff, offset, out field_origin))
                return false;
				field.origin = field_origin;
			UnityEngine.Vector2 field_direction = field.direction;
            if (!UnPack(buff, offset + 8, out field_direction))
                return false;
				field.direction = field_direction;
            return true;
        }
        
        /// <summary>
        /// The overloads from here down are the scalar base cases, which all the struct overloads
        /// above end in. Each returns the native call's result directly.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, System.Byte field)
        {
            return LuaDLL.Lua.xlua_pack_int8_t(buff, offset, field);
        }
        
        public static bool UnPack(System.IntPtr buff, int offset, out System.Byte field)
        {
            return LuaDLL.Lua.xlua_unpack_int8_t(buff, offset, out field);
        }
        
        /// <summary>
        /// SByte goes through the same 8-bit packer by reinterpreting its bits. In C#'s default
        /// unchecked context, -1 becomes 255, and UnPack below casts 255 back to -1.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, System.SByte field)
        {
            return LuaDLL.Lua.xlua_pack_int8_t(buff, offset, (System.Byte)field);
        }
        
        /// <summary>
        /// The cast runs even when the read fails, so field always gets whatever the native out
        /// parameter holds. The success flag is returned separately.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out System.SByte field)
        {
			System.Byte tmp0;
            bool ret = LuaDLL.Lua.xlua_unpack_int8_t(buff, offset, out tmp0);
            field = (System.SByte)tmp0;
            return ret;
        }
        
        public static bool Pack(System.IntPtr buff, int offset, System.Int16 field)
        {
            return LuaDLL.Lua.xlua_pack_int16_t(buff, offset, field);
        }
        
        public static bool UnPack(System.IntPtr buff, int offset, out System.Int16 field)
        {
            return LuaDLL.Lua.xlua_unpack_int16_t(buff, offset, out field);
        }
        
        /// <summary>
        /// UInt16 is stored through the signed 16-bit packer. In an unchecked context 65535 becomes
        /// -1 in the buffer, and the cast in UnPack restores 65535.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, System.UInt16 field)
        {
            return LuaDLL.Lua.xlua_pack_int16_t(buff, offset, (System.Int16)field);
        }
        
        /// <summary>
        /// Same pattern as SByte: the value is read as signed and cast to unsigned, which keeps the
        /// bits as they are.
        /// </summary>
        public static bool UnPack(System.IntPtr buff, int offset, out System.UInt16 field)
        {
			System.Int16 tmp0;
            bool ret = LuaDLL.Lua.xlua_unpack_int16_t(buff, offset, out tmp0);
            field = (System.UInt16)tmp0;
            return ret;
        }
        
        public static bool Pack(System.IntPtr buff, int offset, System.Int32 field)
        {
            return LuaDLL.Lua.xlua_pack_int32_t(buff, offset, field);
        }
        
        public static bool UnPack(System.IntPtr buff, int offset, out System.Int32 field)
        {
            return LuaDLL.Lua.xlua_unpack_int32_t(buff, offset, out field);
        }
        
        /// <summary>
        /// 4294967295 is stored as -1 and read back as 4294967295, since both casts only
        /// reinterpret the 32 bits.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, System.UInt32 field)
        {
            return LuaDLL.Lua.xlua_pack_int32_t(buff, offset, (System.Int32)field);
        }
        
        public static bool UnPack(System.IntPtr buff, int offset, out System.UInt32 field)
        {
			System.Int32 tmp0;
            bool ret = LuaDLL.Lua.xlua_unpack_int32_t(buff, offset, out tmp0);
            field = (System.UInt32)tmp0;
            return ret;
        }
        
        public static bool Pack(System.IntPtr buff, int offset, System.Int64 field)
        {
            return LuaDLL.Lua.xlua_pack_int64_t(buff, offset, field);
        }
        
        public static bool UnPack(System.IntPtr buff, int offset, out System.Int64 field)
        {
            return LuaDLL.Lua.xlua_unpack_int64_t(buff, offset, out field);
        }
        
        /// <summary>
        /// The signed 64-bit packer carries UInt64 values; values above long.MaxValue are stored as
        /// negative longs and come back unchanged through the cast in UnPack.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, System.UInt64 field)
        {
            return LuaDLL.Lua.xlua_pack_int64_t(buff, offset, (System.Int64)field);
        }
        
        public static bool UnPack(System.IntPtr buff, int offset, out System.UInt64 field)
        {
			System.Int64 tmp0;
            bool ret = LuaDLL.Lua.xlua_unpack_int64_t(buff, offset, out tmp0);
            field = (System.UInt64)tmp0;
            return ret;
        }
        
        public static bool Pack(System.IntPtr buff, int offset, System.Single field)
        {
            return LuaDLL.Lua.xlua_pack_float(buff, offset, field);
        }
        
        public static bool UnPack(System.IntPtr buff, int offset, out System.Single field)
        {
            return LuaDLL.Lua.xlua_unpack_float(buff, offset, out field);
        }
        
        public static bool Pack(System.IntPtr buff, int offset, System.Double field)
        {
            return LuaDLL.Lua.xlua_pack_double(buff, offset, field);
        }
        
        public static bool UnPack(System.IntPtr buff, int offset, out System.Double field)
        {
            return LuaDLL.Lua.xlua_unpack_double(buff, offset, out field);
        }
        
        /// <summary>
        /// Unlike the other scalars, a decimal is handed to the native packer by reference rather
        /// than by value.
        /// </summary>
        public static bool Pack(System.IntPtr buff, int offset, System.Decimal field)
        {
            return LuaDLL.Lua.xlua_pack_decimal(buff, offset, ref field);
        }
        
		/// <summary>
		/// True for value types other than enums and primitives. Vector3 and decimal qualify, since
		/// decimal is not a primitive, while int, float and any enum do not.
		/// </summary>
		public static bool IsStruct(System.Type type)
		{
			return type.IsValueType() && !type.IsEnum() && !type.IsPrimitive();
		}
    }
}

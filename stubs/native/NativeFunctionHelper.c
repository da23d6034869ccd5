/* Stand-in for the product's NativeFunctionHelper.dll: CallNativeFunc(pFunc, ...) calls the
 * function pointer it is given with the arguments that follow it and returns its result.
 * x86-64 System V: integer and pointer arguments travel in registers (then on the stack), so the
 * helper takes seven pointer-sized arguments after pFunc and forwards them all; a callee with
 * fewer parameters ignores the rest (the program passes at most seven: Compress). The call is
 * kept from becoming a tail call: that would move the stack arguments within the caller's own
 * frame, which a caller passing fewer arguments does not reserve for them. */
#include <stdint.h>

typedef intptr_t (*native_func)(intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t);

__attribute__((optimize("no-optimize-sibling-calls")))
intptr_t CallNativeFunc(native_func pFunc, intptr_t a1, intptr_t a2, intptr_t a3, intptr_t a4,
	intptr_t a5, intptr_t a6, intptr_t a7)
{
	return pFunc(a1, a2, a3, a4, a5, a6, a7);
}

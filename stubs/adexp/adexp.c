/*
 * Stand-in for the native ADEXP converter (adexp/libadexpV2.so.1.0.2, adexpV21.dll), which cannot be had.
 * It has the four exports that 003's Adexp.AdexpConverter calls and turns ADEXP text into the XML that
 * 013's AdexpXmlFlightDataProvider reads:
 *
 *   <ADEXP_XML rule="IRPL"><IRPL><ARCID>AFL1234</ARCID>...
 *     <PT><PTID>UUEE</PTID><FL>F000</FL></PT>
 *     <RTEPTS><item><PT>...</PT></item>...</RTEPTS></IRPL></ADEXP_XML>
 *
 * ADEXP text: fields "-KEYWORD value"; "-TITLE X" names the message (the rule); "-BEGIN L ... -END L" is a
 * list, each field in it becomes one <item>; a compound field (e.g. PT) takes the subfields that adexp.ini
 * lists for it in its [compound] section ("PT = PTID FL ETO ATO"). Text before the first field (an AFTN
 * heading) is skipped. Built by 003_Adexp/Adexp.csproj with gcc.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define EXPORT __attribute__((visibility("default")))

#define MAX_COMPOUNDS 128
#define MAX_NAME 32
#define MAX_DEPTH 32

typedef struct {
	char name[MAX_NAME];
	char *subfields; /* " SUB1 SUB2 ... " */
} compound_t;

static compound_t compounds[MAX_COMPOUNDS];
static int compound_count;
static int initialized;
static char *out_buf;
static size_t out_len, out_cap;

/* ---- output buffer ---- */

static int put(const char *s, size_t n)
{
	if (out_len + n + 1 > out_cap) {
		size_t cap = out_cap ? out_cap : 4096;
		while (out_len + n + 1 > cap)
			cap *= 2;
		char *p = realloc(out_buf, cap);
		if (!p)
			return -1;
		out_buf = p;
		out_cap = cap;
	}
	memcpy(out_buf + out_len, s, n);
	out_len += n;
	out_buf[out_len] = 0;
	return 0;
}

static int puts_(const char *s) { return put(s, strlen(s)); }

/* Text with XML escapes; control bytes (SOH, STX, ETX of AFTN) are dropped. */
static int put_text(const char *s, size_t n)
{
	for (size_t i = 0; i < n; i++) {
		unsigned char c = (unsigned char)s[i];
		int rc;
		if (c == '&') rc = puts_("&amp;");
		else if (c == '<') rc = puts_("&lt;");
		else if (c == '>') rc = puts_("&gt;");
		else if (c == '"') rc = puts_("&quot;");
		else if (c < 0x20) rc = 0;
		else rc = put((const char *)&c, 1);
		if (rc)
			return rc;
	}
	return 0;
}

static int put_tag(const char *name, int closing)
{
	return puts_(closing ? "</" : "<") || puts_(name) || puts_(">");
}

/* ---- adexp.ini ---- */

static void clear_compounds(void)
{
	for (int i = 0; i < compound_count; i++)
		free(compounds[i].subfields);
	compound_count = 0;
}

static char *trim(char *s)
{
	while (isspace((unsigned char)*s))
		s++;
	char *e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1]))
		*--e = 0;
	return s;
}

static void upper(char *s)
{
	for (; *s; s++)
		*s = (char)toupper((unsigned char)*s);
}

static const compound_t *find_compound(const char *name)
{
	for (int i = 0; i < compound_count; i++)
		if (strcmp(compounds[i].name, name) == 0)
			return &compounds[i];
	return NULL;
}

static int is_subfield(const compound_t *c, const char *name)
{
	size_t n = strlen(name);
	for (const char *p = c->subfields; (p = strstr(p, name)) != NULL; p++)
		if (p[-1] == ' ' && p[n] == ' ')
			return 1;
	return 0;
}

/* Returns 0, or -1 when the file can't be read, -2 when a line is not understood. */
static int load_ini(const char *path)
{
	FILE *f = fopen(path, "r");
	if (!f)
		return -1;
	char line[1024], section[64] = "";
	int rc = 0;
	clear_compounds();
	while (rc == 0 && fgets(line, sizeof line, f)) {
		char *s = trim(line);
		if (*s == 0 || *s == ';' || *s == '#')
			continue;
		if (*s == '[') {
			char *e = strchr(s, ']');
			if (!e) { rc = -2; break; }
			*e = 0;
			snprintf(section, sizeof section, "%s", trim(s + 1));
			continue;
		}
		char *eq = strchr(s, '=');
		if (!eq) { rc = -2; break; }
		*eq = 0;
		char *key = trim(s), *value = trim(eq + 1);
		upper(key);
		upper(value);
		if (strcmp(section, "compound") == 0) {
			if (compound_count == MAX_COMPOUNDS || strlen(key) >= MAX_NAME) { rc = -2; break; }
			compound_t *c = &compounds[compound_count];
			snprintf(c->name, MAX_NAME, "%s", key);
			c->subfields = malloc(strlen(value) + 3);
			if (!c->subfields) { rc = -2; break; }
			/* " A B C " with single spaces, so a word is found between two spaces */
			char *d = c->subfields;
			*d++ = ' ';
			for (char *p = value; *p; p++)
				if (!isspace((unsigned char)*p))
					*d++ = *p;
				else if (d[-1] != ' ')
					*d++ = ' ';
			if (d[-1] != ' ')
				*d++ = ' ';
			*d = 0;
			compound_count++;
		}
	}
	fclose(f);
	return rc;
}

/* ---- conversion ---- */

enum { FRAME_LIST, FRAME_ITEM, FRAME_COMPOUND };

typedef struct {
	int kind;
	char name[MAX_NAME];
	const compound_t *compound;
} frame_t;

/* A field starts at '-' (at the start or after white space) followed by a letter. */
static int field_at(const char *t, size_t n, size_t i)
{
	return t[i] == '-' && (i == 0 || isspace((unsigned char)t[i - 1])) && i + 1 < n &&
		isalpha((unsigned char)t[i + 1]);
}

/* Next field from position *pos: its keyword (upper case) and its value with white space runs made single
 * spaces. Returns 0 at the end. */
static int next_field(const char *t, size_t n, size_t *pos, char *keyword, char **value)
{
	size_t i = *pos;
	while (i < n && !field_at(t, n, i))
		i++;
	if (i >= n)
		return 0;
	i++;
	size_t k = 0;
	while (i < n && isalnum((unsigned char)t[i])) {
		if (k + 1 < MAX_NAME)
			keyword[k++] = (char)toupper((unsigned char)t[i]);
		i++;
	}
	keyword[k] = 0;
	size_t start = i;
	while (i < n && !field_at(t, n, i))
		i++;
	*pos = i;
	char *v = malloc(i - start + 1), *d = v;
	if (!v)
		return -1;
	for (size_t j = start; j < i; j++) {
		unsigned char c = (unsigned char)t[j];
		if (isspace(c)) {
			if (d > v && d[-1] != ' ')
				*d++ = ' ';
		} else
			*d++ = (char)c;
	}
	while (d > v && d[-1] == ' ')
		d--;
	*d = 0;
	*value = v;
	return 1;
}

static int close_frame(frame_t *f)
{
	return put_tag(f->kind == FRAME_ITEM ? "item" : f->name, 1);
}

static int convert(const char *t, size_t n)
{
	frame_t stack[MAX_DEPTH];
	int depth = 0, rc = 0;
	char keyword[MAX_NAME], rule[MAX_NAME] = "";
	char *value = NULL;
	size_t pos = 0;

	out_len = 0;
	/* The rule is needed before the body: find TITLE first. */
	while ((rc = next_field(t, n, &pos, keyword, &value)) == 1) {
		if (strcmp(keyword, "TITLE") == 0) {
			size_t k = strcspn(value, " ");
			if (k == 0 || k >= MAX_NAME) { free(value); return -1; }
			memcpy(rule, value, k);
			rule[k] = 0;
		}
		free(value);
		if (rule[0])
			break;
	}
	if (rc < 0 || !rule[0])
		return -1;
	for (char *p = rule; *p; p++)
		if (!isalnum((unsigned char)*p))
			return -1;

	if (puts_("<ADEXP_XML rule=\"") || puts_(rule) || puts_("\">") || put_tag(rule, 0))
		return -1;
	pos = 0;
	while ((rc = next_field(t, n, &pos, keyword, &value)) == 1) {
		if (strcmp(keyword, "TITLE") == 0) {
			/* named in the root's rule */
		} else if (strcmp(keyword, "BEGIN") == 0) {
			while (depth > 0 && stack[depth - 1].kind != FRAME_LIST)
				if (close_frame(&stack[--depth])) rc = -1;
			size_t k = strcspn(value, " ");
			if (k == 0 || k >= MAX_NAME || depth == MAX_DEPTH) { rc = -1; }
			else {
				frame_t *f = &stack[depth++];
				f->kind = FRAME_LIST;
				memcpy(f->name, value, k);
				f->name[k] = 0;
				upper(f->name);
				if (put_tag(f->name, 0)) rc = -1;
			}
		} else if (strcmp(keyword, "END") == 0) {
			/* close up to and with the list of that name */
			int d = depth;
			size_t k = strcspn(value, " ");
			while (d > 0 && !(stack[d - 1].kind == FRAME_LIST && strlen(stack[d - 1].name) == k &&
				strncasecmp(stack[d - 1].name, value, k) == 0))
				d--;
			if (d == 0) rc = -1; /* END without BEGIN */
			else
				while (depth >= d)
					if (close_frame(&stack[--depth])) rc = -1;
		} else {
			/* leave the compounds that don't take this field */
			while (depth > 0 && stack[depth - 1].kind == FRAME_COMPOUND && !is_subfield(stack[depth - 1].compound, keyword))
				if (close_frame(&stack[--depth])) rc = -1;
			if (depth > 0 && stack[depth - 1].kind == FRAME_ITEM)
				if (close_frame(&stack[--depth])) rc = -1;
			if (depth + 2 > MAX_DEPTH) rc = -1;
			if (rc == 1 && depth > 0 && stack[depth - 1].kind == FRAME_LIST) {
				frame_t *f = &stack[depth++];
				f->kind = FRAME_ITEM;
				strcpy(f->name, "item");
				if (put_tag("item", 0)) rc = -1;
			}
			const compound_t *c = find_compound(keyword);
			if (rc == 1 && (put_tag(keyword, 0) || put_text(value, strlen(value))))
				rc = -1;
			if (rc == 1) {
				if (c) {
					frame_t *f = &stack[depth++];
					f->kind = FRAME_COMPOUND;
					strcpy(f->name, keyword);
					f->compound = c;
				} else if (put_tag(keyword, 1))
					rc = -1;
			}
		}
		free(value);
		if (rc != 1)
			break;
	}
	if (rc < 0)
		return -1;
	while (depth > 0) {
		if (stack[depth - 1].kind == FRAME_LIST)
			return -1; /* BEGIN without END */
		if (close_frame(&stack[--depth]))
			return -1;
	}
	if (put_tag(rule, 1) || puts_("</ADEXP_XML>"))
		return -1;
	return 0;
}

/* ---- exports ---- */

/* Reads the ini file (path not zero-terminated, length bytes). 0 = ready. */
EXPORT int init_adexp(const char *path_to_ini, int length)
{
	if (!path_to_ini || length <= 0)
		return -1;
	char *path = malloc((size_t)length + 1);
	if (!path)
		return -1;
	memcpy(path, path_to_ini, (size_t)length);
	path[length] = 0;
	int rc = load_ini(path);
	free(path);
	initialized = (rc == 0);
	return rc;
}

/* Only UTF-8 text is read and written: "UTF8" or "UTF-8" gives 0, any other codec -1. */
EXPORT int set_codec_adexp(const char *codec_name, int length)
{
	if (!codec_name)
		return -1;
	if ((length == 4 && strncasecmp(codec_name, "UTF8", 4) == 0) ||
		(length == 5 && strncasecmp(codec_name, "UTF-8", 5) == 0))
		return 0;
	return -1;
}

/* Converts length bytes of ADEXP text; the zero-terminated XML stays owned by the library until the next
 * call or clear_adexp. NULL (and out_length 0) when not initialized or the text is not ADEXP. */
EXPORT char *convert_from_adexp(const char *adexp_text, int length, int *out_length)
{
	if (out_length)
		*out_length = 0;
	if (!initialized || !adexp_text || length <= 0)
		return NULL;
	if (convert(adexp_text, (size_t)length) != 0) {
		out_len = 0;
		return NULL;
	}
	if (out_length)
		*out_length = (int)out_len;
	return out_buf;
}

EXPORT void clear_adexp(void)
{
	clear_compounds();
	free(out_buf);
	out_buf = NULL;
	out_len = out_cap = 0;
	initialized = 0;
}

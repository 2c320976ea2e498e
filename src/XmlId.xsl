<?xml version="1.0" encoding="utf-8"?>
<!-- Applied before DataSet.ReadXml: takes the namespaces off, so the columns are named by the
elements' local names, and makes each card's id its last child element, the grid's hidden column. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:output method="xml" indent="yes"/>
	<xsl:template match="/*">
		<inventory>
			<xsl:for-each select="*">
				<card>
					<xsl:for-each select="*">
						<xsl:element name="{local-name()}"><xsl:value-of select="."/></xsl:element>
					</xsl:for-each>
					<Id><xsl:value-of select="@*[local-name()='id']"/></Id>
				</card>
			</xsl:for-each>
		</inventory>
	</xsl:template>
</xsl:stylesheet>
